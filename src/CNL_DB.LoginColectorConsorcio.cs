/*
 * Validates login frames sent by terminals and returns a ty_EEntrada whose SError holds the reply:
 * "@00#Se Ejecuto Correctamente%" on success, or "@01#<code>#<text>%" on failure. Each public
 * method splits the frame on '#' into nine fields and checks the message-specific content, client
 * version and bank group. It then decodes the user and password with the sequence taken from field
 * 5. Inside one database transaction it loads the user, records the station or consortium, and
 * checks or replaces the password. Two methods serve collector logins, one over OLE DB stored
 * procedures and one over PostgreSQL inline SQL; the third serves consortium logins over OLE DB,
 * and each fills the caller's ty_EReg0201_E by ref.
 */
using Npgsql;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        private static void Asigna_Parametros(DbCommand mycommand, params string[] valores)
        {
            // Clearing first is required because each login method reuses one command for several
            // statements. Without it, the previous statement's values would stay bound ahead of
            // the new ones.
            mycommand.Parameters.Clear();
            for (int li_p = 0; li_p < valores.Length; li_p++)
            {
                DbParameter parametro = mycommand.CreateParameter();
                parametro.ParameterName = "p" + li_p.ToString();
                // Every value is bound as a string. A null becomes "", so this helper never passes
                // a database null.
                parametro.Value = valores[li_p] ?? "";
                mycommand.Parameters.Add(parametro);
            }
        }

        public ty_EEntrada IniciaConection_Colector_odb(bool ii_MyServerPasarela, string ii_Entrada, DateTime rr_Fecha_Temp, DateTime rr_Fecha_Ult, string ii_MyVersion_Ante, string ii_MyVersion_Act, int ii_MyGBanca, string ii_IpEntrante, ref ty_EReg0201_E rr_EReg0201_E, ref E_Reg9411 rr_Reg9411)
        {
            //  1)  O_PETI:Identificador de Ventana
            //  2)  O_MEN_ENT:Tipo de mensajedePeticion
            //  3)  rr_serial_E:Serial
            //  4) rr_usuario_E: Usuario
            //  5) rr_password_E:Password
            //  6) rr_fecha_E:Fecha de Envio
            //  7) rr_compania_E: Compania
            //  7) rr_sistema_E: estacion
            //  8) Mensaje

            string cs_sql = "";
            // One table for the user query and one for the MAC-address query; DT03 is created
            // later, on the CUS path only.
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            DataTable DT02 = new DataTable(Lee_DTName("DT02"));

            OleDbDataAdapter micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();

            // Both outputs start from the values given by Limpia_EEntrada and Limpia_EReg0201_E,
            // so every return path hands back those values plus whatever was filled before it
            // returned.
            ty_EEntrada rr_EEntrada = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();

            bool bb_Inserta_Nue = false;
            long li_ult_secuencial = 0;

            // Trim runs before the try block, so a null ii_Entrada throws NullReferenceException
            // to the caller instead of producing an @01 reply.
            string ls_cadena = ii_Entrada.Trim();
            string cs_back = "";
            string ls_mac_address = "";

            try
            {
                //Separa la Cadena de Entrada en Sub_Cadenas
                string[] Sub_Cadena = ls_cadena.Split((char)35);

                // The frame is split on '#' (char 35) into fields 0 to 8. A frame with fewer than
                // nine fields throws IndexOutOfRangeException, which the outermost catch turns
                // into an @01#EE# reply; extra fields are ignored. Fields 0 to 4, 6 and 7 are
                // upper-cased, so user and password reach the decoder in upper case, while the
                // date field and the message keep their case.
                string rr_comando_E = Sub_Cadena[0].ToString().ToUpper().Trim();
                string rr_tipo_mensaje_E = Sub_Cadena[1].ToString().ToUpper().Trim();
                string rr_serial_E = Sub_Cadena[2].ToString().ToUpper().Trim();
                string rr_usuario_E = Sub_Cadena[3].ToString().ToUpper().Trim();
                string rr_password_E = Sub_Cadena[4].ToString().ToUpper().Trim();
                string rr_fecha_E = Sub_Cadena[5].ToString().Trim();
                string rr_compania_E = Sub_Cadena[6].ToString().ToUpper().Trim();
                string rr_sistema_E = Sub_Cadena[7].ToString().ToUpper().Trim();
                string rr_mensaje_E = Sub_Cadena[8].ToString().Trim();

                try
                {
                    // Drops a trailing ".E" from the serial, so "ABC123.E" becomes "ABC123". The
                    // length test leaves a serial of exactly ".E" unchanged, and because the
                    // serial was upper-cased, ".e" also matches.
                    if (rr_serial_E.Length > 2)
                    {
                        if (rr_serial_E.Substring(rr_serial_E.Length - 2, 2) == ".E")
                        {
                            rr_serial_E = rr_serial_E.Substring(0, rr_serial_E.Length - 2);
                        }

                    }
                }
                catch (Exception)
                {
                }

                // The reply echoes the parsed header. Usuario stays empty until the credentials
                // are decoded, and Password is set to empty here and again after decoding.
                rr_EEntrada.cmd = rr_comando_E;
                rr_EEntrada.Tipo = rr_tipo_mensaje_E;
                rr_EEntrada.Serial = rr_serial_E;
                rr_EEntrada.Usuario = "";
                rr_EEntrada.Password = "";
                rr_EEntrada.Fecha_C = rr_fecha_E;
                rr_EEntrada.Compania = rr_compania_E;
                rr_EEntrada.Estacion = rr_sistema_E;
                rr_EEntrada.Data = rr_mensaje_E;

                // The request type and raw message go to the caller's log record before any
                // validation, so they are set even when an error reply follows.
                rr_Reg9411.peti_tipo_9411 = rr_tipo_mensaje_E;
                rr_Reg9411.peti_contenido_9411 = rr_mensaje_E;

                Lib_BELRELOR funcion2 = new Lib_BELRELOR();

                // CUS frames carry three '|'-separated items in field 8: MAC address, client
                // version and bank group number. Any other count is rejected; for example,
                // "AA-BB|V1" has two items and gets the EU error.
                if (rr_tipo_mensaje_E == "CUS")
                {
                    string[] Sub_Mensaje = rr_mensaje_E.Split((char)124);
                    if (Sub_Mensaje.Length != 3)
                    {
                        rr_EEntrada.SError = "@01#CUS#EU: Error En Trama%";
                        return rr_EEntrada;
                    }
                    else
                    {
                        ls_mac_address = Sub_Mensaje[0].ToString().ToUpper().Trim();
                        string f_ult_comple_vendedor = Sub_Mensaje[1].ToString().ToUpper().Trim();
                        // The third item is converted by val_qui_I into the int that is compared
                        // with ii_MyGBanca below.
                        int gbanca_08 = funcion2.val_qui_I(Sub_Mensaje[2].ToString().Trim());

                        // The client version must equal ii_MyVersion_Ante or ii_MyVersion_Act.
                        // With "2.1" and "2.2" accepted, a frame reporting "2.0" gets the
                        // update-required reply. Only a version that passes is stored in the
                        // reply's Version field.
                        if ((f_ult_comple_vendedor != ii_MyVersion_Ante) && (f_ult_comple_vendedor != ii_MyVersion_Act))
                        {
                            rr_EEntrada.SError = "@01#CUS#Debe Actualizar Este Programa%";
                            return rr_EEntrada;
                        }
                        rr_EEntrada.Version = f_ult_comple_vendedor;

                        // On a gateway server (ii_MyServerPasarela true), the bank group check is
                        // skipped. Otherwise Lee_Consorcio_Estacion is asked for the station's
                        // consortium code. For codes "02" and "03", this server's ii_MyGBanca must
                        // be 7 or 19, and the frame's group is not compared. For any other code,
                        // or when the lookup returns false, the frame's group must equal
                        // ii_MyGBanca.
                        if (!ii_MyServerPasarela)
                        {
                            string ls_mult_consor = "";
                            if (Lee_Consorcio_Estacion(rr_sistema_E, ref ls_mult_consor))
                            {
                                if ((ls_mult_consor == "02") || (ls_mult_consor == "03"))
                                {
                                    if ((7 == ii_MyGBanca) || (19 == ii_MyGBanca))
                                    {
                                        //OK...
                                    }
                                    else
                                    {
                                        rr_EEntrada.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                                        return rr_EEntrada;
                                    }
                                }
                                else
                                {
                                    if (gbanca_08 != ii_MyGBanca)
                                    {
                                        rr_EEntrada.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                                        return rr_EEntrada;
                                    }
                                }
                            }
                            else
                            {
                                if (gbanca_08 != ii_MyGBanca)
                                {
                                    rr_EEntrada.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                                    return rr_EEntrada;
                                }
                            }
                        }
                    }

                }

                // Empty user or password fields are rejected with the FE code. These checks run
                // after the CUS checks, so a CUS frame with a wrong version reports the version
                // error first.
                if (rr_usuario_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }

                if (rr_password_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }
                DateTime rr_Fecha_New = rr_Fecha_Temp;

                // Field 5 is split on '.' into llave and secuencia; secuencia is the key passed to
                // Decodifica_PWD_P below. Sub_fecha[1] is read before the length check, so a field
                // without a period fails there and ends in the outer @01#EE# reply rather than the
                // FL error.
                string[] Sub_fecha = rr_fecha_E.Split((char)46);
                string llave = Sub_fecha[0];
                string secuencia = Sub_fecha[1];

                // A date field that has a period but is not exactly 13 characters long gets the FL
                // error; "1234567890.12" has 13 characters and passes.
                if (rr_fecha_E.Length != 13)
                {
                    rr_EEntrada.SError = "@01#FL#Error En Trama%";
                    return rr_EEntrada;
                }
                // rr_Fecha_Temp is compared with this server's clock in seconds through
                // Dif_En_Fecha. A gap above 180 in either direction calls Cambia_Hora_Local with
                // rr_Fecha_Temp and records the signed gap through Inserta_reg00EE; a result of
                // -200 is logged as " Dif. Hora En Seg -200". A gap of exactly 180 does nothing,
                // and the login is not rejected in either case.
                long Segundos_Dif = funcion2.Dif_En_Fecha(rr_Fecha_New, System.DateTime.Now, "S");
                long Segundos_Dif_Abs = Math.Abs(Segundos_Dif);

                if (Segundos_Dif_Abs > 180)
                {
                    funcion2.Cambia_Hora_Local(rr_Fecha_New);
                    string ls_observ = " Dif. Hora En Seg " + Segundos_Dif.ToString();
                    Inserta_reg00EE(ls_observ, "U");
                }

                // Both credentials are decoded with the same secuencia, and the decoded password
                // then goes through Genera_Password_Gen. The resulting nva_pwd is the value
                // compared with, or written over, the stored password.
                rr_usuario_E = funcion2.Decodifica_PWD_P(rr_usuario_E, secuencia);
                rr_password_E = funcion2.Decodifica_PWD_P(rr_password_E, secuencia);

                string nva_pwd = funcion2.Genera_Password_Gen(rr_password_E);
                rr_EEntrada.Usuario = rr_usuario_E;
                rr_EEntrada.Password = "";

                string ls_actualizar_auto = "";
                string ls_NomGte = "";
                // From here on, everything runs on one connection and one transaction, and every
                // statement reuses the same command. Any early return before tran.Commit leaves
                // the station and password writes made in this method uncommitted.
                cs_sql = "exec LReg0202_E ?, ?";
                try
                {
                    using (OleDbConnection cn = new OleDbConnection(MyConnectionString_02))
                    {
                        try
                        {
                            li_ult_secuencial = 0;
                            cn.Open();
                            OleDbTransaction tran;
                            tran = cn.BeginTransaction();
                            OleDbCommand mycommand = cn.CreateCommand();
                            mycommand.Transaction = tran;

                            try
                            {
                                mycommand.CommandText = cs_sql;
                                // LReg0202_E receives the configured MyCompania and the decoded
                                // user, not the company sent in field 6.
                                Asigna_Parametros(mycommand, MyCompania, rr_usuario_E);
                                micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                                micDataAdapter.SelectCommand = mycommand;
                                micDataAdapter.Fill(DT01);
                                long ci_registros01 = DT01.Rows.Count;

                                // No row for the user gets the DF error before anything is
                                // written.
                                if (ci_registros01 <= 0)
                                {
                                    rr_EEntrada.SError = "@01#DF#Error No Se Encuentra Usuario Definido En El Servidor%";
                                    return rr_EEntrada;
                                }
                                // Each row overwrites the same fields, so with several rows the
                                // last row's values remain, while ufecha_0201 is read from row 0.
                                // A DBNull in ufecha_0202 makes the cast throw, which ends in an
                                // @01#EE# reply. Station and MAC are reset here and set below
                                // according to the message type.
                                for (int li_t = 0; li_t < ci_registros01; li_t++)
                                {
                                    rr_EReg0201_E.compania_0201 = DT01.Rows[li_t]["compania_0202"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = DT01.Rows[li_t]["usuario_0202"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = DT01.Rows[li_t]["password_0202"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = "";
                                    rr_EReg0201_E.mac_address_0201 = "";
                                    // The activation flag is kept trimmed and upper-cased. Only
                                    // the value "X" later lets a CUS login write nva_pwd instead
                                    // of comparing it.
                                    ls_actualizar_auto = DT01.Rows[li_t]["activa_auto_0202"].ToString().Trim().ToUpper();
                                    rr_EReg0201_E.ufecha_0201 = (DateTime)DT01.Rows[0]["ufecha_0202"];
                                    ls_NomGte = DT01.Rows[li_t]["responsable_0202"].ToString().Trim().ToUpper();
                                    rr_EReg0201_E.Data = rr_mensaje_E;
                                }
                                // For every type except CUS, the password is checked at once and
                                // the station is taken from field 7 of the frame. The error
                                // carries the request type as its code, for example "@01#LOG#Clave
                                // Incorrecta %" for type LOG.
                                if (rr_tipo_mensaje_E != "CUS")
                                {
                                    if (rr_EReg0201_E.password_0201 != nva_pwd)
                                    {
                                        rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Clave Incorrecta %";
                                        return rr_EEntrada;
                                    }
                                    rr_EReg0201_E.estacion_0201 = rr_sistema_E;
                                }
                                else
                                {
                                    // For CUS, the station is looked up by the MAC address from
                                    // the message, and an empty result returns the DF error. Any
                                    // other exception from this lookup is caught and ignored,
                                    // which leaves estacion_0201 and mac_address_0201 empty for
                                    // the steps that follow.
                                    try
                                    {
                                        cs_sql = "exec LReg0201_MA ?, ?";
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, ls_mac_address);
                                        micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                                        micDataAdapter.SelectCommand = mycommand;
                                        micDataAdapter.Fill(DT02);
                                        long ci_registros = DT02.Rows.Count;

                                        if (ci_registros <= 0)
                                        {
                                            rr_EEntrada.SError = "@01#DF#Esta Estacion No Esta Configurada%";
                                            return rr_EEntrada;
                                        }
                                        rr_EReg0201_E.estacion_0201 = DT02.Rows[0]["estacion_0201"].ToString().Trim();
                                        rr_EReg0201_E.mac_address_0201 = ls_mac_address;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }


                                try
                                {
                                    //SE ACTUALIZA EL ARCHIVO DE USUARIOS POR ESTACIONES
                                    cs_sql = "exec U0202a ?, ?, ?";
                                    // U0202a is tried first with company, user and station. Any
                                    // count below 1, including -1, is treated as no row updated,
                                    // and I0202a is then called with the same three values. Errors
                                    // in either call are caught and ignored, so a failed write
                                    // does not stop the login.
                                    mycommand.CommandText = cs_sql;
                                    Asigna_Parametros(mycommand, MyCompania, rr_EReg0201_E.usuario_0201, rr_EReg0201_E.estacion_0201);
                                    li_ult_secuencial = mycommand.ExecuteNonQuery();

                                    if (li_ult_secuencial < 1)
                                    {
                                        //SE INSERTA EL ARCHIVO DE USUARIOS POR ESTACIONES
                                        cs_sql = "exec I0202a ?, ?, ?";
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, rr_EReg0201_E.usuario_0201, rr_EReg0201_E.estacion_0201);
                                        li_ult_secuencial = mycommand.ExecuteNonQuery();
                                    }

                                }
                                catch (Exception)
                                {
                                }



                                // The remaining checks apply to CUS only. An empty MAC gets the
                                // CUCS error, and because that return comes before tran.Commit,
                                // the station write above is not committed.
                                if (rr_tipo_mensaje_E == "CUS")
                                {
                                    if (ls_mac_address == "")
                                    {
                                        rr_EEntrada.SError = "@01#CUCS#La Trama No Esta Completa (MA)%";
                                        return rr_EEntrada;
                                    }

                                    try
                                    {
                                        // LReg0121 receives company, MySistema, user and station.
                                        // When it returns no row, the responsable name read from
                                        // DT01 is passed to Lee_Responsable. Only a tipo_9001d of
                                        // "MT", after trimming and upper-casing, lets the login
                                        // continue, so " mt " passes and "VD" is refused.
                                        cs_sql = "exec LReg0121 ?, ?, ?, ?";
                                        DataTable DT03 = new DataTable(Lee_DTName("DT03"));
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, MySistema, rr_EReg0201_E.usuario_0201, rr_EReg0201_E.estacion_0201);
                                        micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                                        micDataAdapter.SelectCommand = mycommand;
                                        micDataAdapter.Fill(DT03);
                                        long ci_registros = DT03.Rows.Count;

                                        if (ci_registros <= 0)
                                        {
                                            E_reg9001d rr_Reg9001d = Lee_Responsable(ls_NomGte);
                                            if (rr_Reg9001d.tipo_9001d.ToString().Trim().ToUpper() != "MT")
                                            {
                                                rr_EEntrada.SError = "@01#DF#Este Responsable No Tiene Esta Estacion Asignada%";
                                                return rr_EEntrada;
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        // Rethrowing sends any failure in this lookup to the catch
                                        // around the transaction body, which returns it as an
                                        // @01#EE# reply. Errors in the other lookups and writes in
                                        // this method are ignored instead.
                                        throw;
                                    }


                                    // With the flag "X", no comparison is made: U0202_M is called
                                    // with company, decoded user and nva_pwd, and a failure of
                                    // that call is ignored. With any other flag value, nva_pwd
                                    // must equal the stored password.
                                    if (ls_actualizar_auto == "X")
                                    {
                                        try
                                        {
                                            //SE ACTUALIZA LA CLAVE DEL USUARIO
                                            cs_sql = "exec U0202_M ?, ?, ?";
                                            mycommand.CommandText = cs_sql;
                                            // This call passes rr_usuario_E, the decoded frame
                                            // user, while the station writes above pass
                                            // usuario_0201 from the database row.
                                            Asigna_Parametros(mycommand, MyCompania, rr_usuario_E, nva_pwd);
                                            li_ult_secuencial = mycommand.ExecuteNonQuery();

                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }
                                    else
                                    {
                                        if (rr_EReg0201_E.password_0201 != nva_pwd)
                                        {
                                            rr_EEntrada.SError = "@01#CUS#Clave Incorrecta %";
                                            return rr_EEntrada;
                                        }
                                    }
                                }
                                // Commit is reached only after every check has passed. It then
                                // persists the station record and, for the flag "X", the new
                                // password together.
                                tran.Commit();

                                rr_EEntrada.SError = "@00#Se Ejecuto Correctamente%";
                                // Replies from the transaction body are also written to the
                                // console; the outermost catch returns without printing.
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                            catch (Exception ex)
                            {
                                // Any unhandled exception in the transaction body, including the
                                // rethrow above, becomes @01#EE# followed by the exception
                                // message. The return skips tran.Commit.
                                rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches failures in cn.Open, BeginTransaction or CreateCommand.
                            rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            System.Console.WriteLine(rr_EEntrada.SError);
                            return rr_EEntrada;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures building the OleDbConnection, such as an ArgumentException
                    // for a malformed MyConnectionString_02.
                    rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                    System.Console.WriteLine(rr_EEntrada.SError);
                    return rr_EEntrada;
                }
            }
            catch (Exception ex)
            {
                // Parsing errors, such as a short frame or a date field without a period, land
                // here. The message passes through Borra_Char_Esp before it is wrapped in the
                // @01#EE# reply.
                Lib_BELRELOR funcion = new Lib_BELRELOR();
                string mensaje_error = funcion.Borra_Char_Esp(ex.Message);
                rr_EEntrada.SError = "@01#EE#" + mensaje_error.Trim() + "%";
                return rr_EEntrada;
            }
        }


        public ty_EEntrada IniciaConection_Colector_pg(bool ii_MyServerPasarela, string ii_Entrada, DateTime rr_Fecha_Temp, DateTime rr_Fecha_Ult, string ii_MyVersion_Ante, string ii_MyVersion_Act, int ii_MyGBanca, ref ty_EReg0201_E rr_EReg0201_E, ref E_Reg9411 rr_Reg9411)
        {
            //  1)  O_PETI:Identificador de Ventana
            //  2)  O_MEN_ENT:Tipo de mensajedePeticion
            //  3)  rr_serial_E:Serial
            //  4) rr_usuario_E: Usuario
            //  5) rr_password_E:Password
            //  6) rr_fecha_E:Fecha de Envio
            //  7) rr_compania_E: Compania
            //  7) rr_sistema_E: estacion
            //  8) Mensaje

            string cs_sql = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            DataTable DT02 = new DataTable(Lee_DTName("DT02"));

            Npgsql.NpgsqlDataAdapter micDataAdapter = new Npgsql.NpgsqlDataAdapter();

            ty_EEntrada rr_EEntrada = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();

            bool bb_Inserta_Nue = false;
            long li_ult_secuencial = 0;

            // As in the OLE DB method, a null ii_Entrada throws at Trim before the try and reaches
            // the caller.
            string ls_cadena = ii_Entrada.Trim();
            string cs_back = "";

            try
            {
                //Separa la Cadena de Entrada en Sub_Cadenas
                string[] Sub_Cadena = ls_cadena.Split((char)35);

                // The same nine '#' fields and upper-casing as above; a frame with fewer fields
                // fails here and is answered by the outermost catch.
                string rr_comando_E = Sub_Cadena[0].ToString().ToUpper().Trim();
                string rr_tipo_mensaje_E = Sub_Cadena[1].ToString().ToUpper().Trim();
                string rr_serial_E = Sub_Cadena[2].ToString().ToUpper().Trim();
                string rr_usuario_E = Sub_Cadena[3].ToString().ToUpper().Trim();
                string rr_password_E = Sub_Cadena[4].ToString().ToUpper().Trim();
                string rr_fecha_E = Sub_Cadena[5].ToString().Trim();
                string rr_compania_E = Sub_Cadena[6].ToString().ToUpper().Trim();
                string rr_sistema_E = Sub_Cadena[7].ToString().ToUpper().Trim();
                string rr_mensaje_E = Sub_Cadena[8].ToString().Trim();


                // The log record gets the type and message before validation, so it is set even
                // for rejected frames.
                rr_Reg9411.peti_tipo_9411 = rr_tipo_mensaje_E;
                rr_Reg9411.peti_contenido_9411 = rr_mensaje_E;

                rr_EEntrada.cmd = rr_comando_E;
                rr_EEntrada.Tipo = rr_tipo_mensaje_E;
                rr_EEntrada.Serial = rr_serial_E;
                rr_EEntrada.Usuario = "";
                rr_EEntrada.Password = "";
                rr_EEntrada.Fecha_C = rr_fecha_E;
                rr_EEntrada.Compania = rr_compania_E;
                rr_EEntrada.Estacion = rr_sistema_E;
                rr_EEntrada.Data = rr_mensaje_E;
                Lib_BELRELOR funcion2 = new Lib_BELRELOR();
                string ultima_comple_vendedor = "";

                // For CUS, the first '|' item goes into ultima_comple_vendedor, which the station
                // lookup, mac_address_0201 and the empty-MAC check use later as the MAC address.
                // The second item is the client version, and the third is the bank group.
                if (rr_tipo_mensaje_E == "CUS")
                {
                    string[] Sub_Mensaje = rr_mensaje_E.Split((char)124);
                    if (Sub_Mensaje.Length != 3)
                    {
                        rr_EEntrada.SError = "@01#CUS#EU: Error En Trama%";
                        return rr_EEntrada;
                    }
                    else
                    {
                        ultima_comple_vendedor = Sub_Mensaje[0].ToString().ToUpper().Trim();
                        string f_ult_comple_vendedor = Sub_Mensaje[1].ToString().ToUpper().Trim();
                        int gbanca_08 = funcion2.val_qui_I(Sub_Mensaje[2].ToString().Trim());

                        if ((f_ult_comple_vendedor != ii_MyVersion_Ante) && (f_ult_comple_vendedor != ii_MyVersion_Act))
                        {
                            rr_EEntrada.SError = "@01#CUS#Debe Actualizar Este Programa%";
                            return rr_EEntrada;
                        }

                        // Outside gateway mode, the frame's bank group must equal ii_MyGBanca.
                        // This method has no consortium lookup and no exception for groups 7 or
                        // 19.
                        if (!ii_MyServerPasarela)
                            if (gbanca_08 != ii_MyGBanca)
                            {
                                rr_EEntrada.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                                return rr_EEntrada;
                            }
                    }

                }

                if (rr_usuario_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }

                if (rr_password_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }
                DateTime rr_Fecha_New = rr_Fecha_Temp;

                // The same date split: secuencia feeds the decoder, and a field without '.' fails
                // at Sub_fecha[1] before the 13-character check.
                string[] Sub_fecha = rr_fecha_E.Split((char)46);
                string llave = Sub_fecha[0];
                string secuencia = Sub_fecha[1];

                if (rr_fecha_E.Length != 13)
                {
                    rr_EEntrada.SError = "@01#FL#Error En Trama%";
                    return rr_EEntrada;
                }
                // The same 180-second clock check as the OLE DB method; it logs and calls
                // Cambia_Hora_Local but never rejects the login.
                long Segundos_Dif = funcion2.Dif_En_Fecha(rr_Fecha_New, System.DateTime.Now, "S");
                long Segundos_Dif_Abs = Math.Abs(Segundos_Dif);

                if (Segundos_Dif_Abs > 180)
                {
                    funcion2.Cambia_Hora_Local(rr_Fecha_New);
                    string ls_observ = " Dif. Hora En Seg " + Segundos_Dif.ToString();
                    Inserta_reg00EE(ls_observ, "U");
                }

                // Both credentials are decoded with secuencia; nva_pwd is what the stored password
                // is compared with or replaced by.
                rr_usuario_E = funcion2.Decodifica_PWD_P(rr_usuario_E, secuencia);
                rr_password_E = funcion2.Decodifica_PWD_P(rr_password_E, secuencia);

                string nva_pwd = funcion2.Genera_Password_Gen(rr_password_E);
                rr_EEntrada.Usuario = rr_usuario_E;
                rr_EEntrada.Password = "";

                string ls_actualizar_auto = "";
                // LReg0202_E is queried as a function in the FROM clause so NpgsqlDataAdapter can
                // fill DT01; @p0 is MyCompania and @p1 the decoded user.
                cs_sql = "select * from LReg0202_E(@p0, @p1)";
                try
                {
                    using (NpgsqlConnection cn = new Npgsql.NpgsqlConnection(MyConnectionString_PG_01))
                    {
                        try
                        {
                            li_ult_secuencial = 0;
                            cn.Open();
                            NpgsqlTransaction tran;
                            tran = cn.BeginTransaction();
                            NpgsqlCommand mycommand = cn.CreateCommand();
                            mycommand.Transaction = tran;

                            try
                            {
                                mycommand.CommandText = cs_sql;
                                Asigna_Parametros(mycommand, MyCompania, rr_usuario_E);
                                micDataAdapter = new Npgsql.NpgsqlDataAdapter();
                                micDataAdapter.SelectCommand = mycommand;
                                micDataAdapter.Fill(DT01);
                                long ci_registros01 = DT01.Rows.Count;

                                // An unknown user gets the DF error before any write.
                                if (ci_registros01 <= 0)
                                {
                                    rr_EEntrada.SError = "@01#DF#Error No Se Encuentra Usuario Definido En El Servidor%";
                                    return rr_EEntrada;
                                }

                                // Later rows overwrite earlier ones, and ufecha_0201 is read from
                                // row 0. No responsable name is read here, because this method has
                                // no responsable check.
                                for (int li_t = 0; li_t < ci_registros01; li_t++)
                                {
                                    rr_EReg0201_E.compania_0201 = DT01.Rows[li_t]["compania_0202"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = DT01.Rows[li_t]["usuario_0202"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = DT01.Rows[li_t]["password_0202"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = "";
                                    rr_EReg0201_E.mac_address_0201 = "";
                                    ls_actualizar_auto = DT01.Rows[li_t]["activa_auto_0202"].ToString().Trim().ToUpper();

                                    rr_EReg0201_E.ufecha_0201 = (DateTime)DT01.Rows[0]["ufecha_0202"];
                                    rr_EReg0201_E.Data = rr_mensaje_E;
                                }
                                // Non-CUS types compare the password at once and take the station
                                // from field 7.
                                if (rr_tipo_mensaje_E != "CUS")
                                {
                                    if (rr_EReg0201_E.password_0201 != nva_pwd)
                                    {
                                        rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Clave Incorrecta %";
                                        return rr_EEntrada;
                                    }
                                    rr_EReg0201_E.estacion_0201 = rr_sistema_E;
                                }
                                else
                                {
                                    try
                                    {
                                        // For CUS, the station is found by the MAC taken from the
                                        // first item. An empty result returns DF; other errors are
                                        // caught and ignored, which leaves the station and MAC
                                        // empty.
                                        cs_sql = "select * from LReg0201_MA(@p0, @p1);";
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, ultima_comple_vendedor);
                                        micDataAdapter = new Npgsql.NpgsqlDataAdapter();
                                        micDataAdapter.SelectCommand = mycommand;
                                        micDataAdapter.Fill(DT02);
                                        long ci_registros = DT02.Rows.Count;


                                        if (ci_registros <= 0)
                                        {
                                            rr_EEntrada.SError = "@01#DF#Esta Estacion No Esta Configurada%";
                                            return rr_EEntrada;
                                        }
                                        rr_EReg0201_E.estacion_0201 = DT02.Rows[0]["estacion_0201"].ToString().Trim();
                                        rr_EReg0201_E.mac_address_0201 = ultima_comple_vendedor;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    //SE ACTUALIZA EL ARCHIVO DE USUARIOS POR ESTACIONES
                                    cs_sql = " update reg0202a set estacion_0202a = @p0, ufecha_0202a = now() " +
                                             " where compania_0202a = @p1 and " +
                                             "  usuario_0202a = @p2";
                                    // The UPDATE binds station to @p0, then company to @p1 and
                                    // user to @p2, matching its placeholders, and sets
                                    // ufecha_0202a to now(). Any count below 1 leads to the INSERT
                                    // below. Errors in either statement are caught and ignored.
                                    mycommand.CommandText = cs_sql;
                                    Asigna_Parametros(mycommand, rr_EReg0201_E.estacion_0201, MyCompania, rr_EReg0201_E.usuario_0201);
                                    li_ult_secuencial = mycommand.ExecuteNonQuery();

                                    if (li_ult_secuencial < 1)
                                    {
                                        //SE INSERTA EL ARCHIVO DE USUARIOS POR ESTACIONES
                                        cs_sql = " insert into reg0202a values " +
                                                 " (@p0, @p1, @p2, now()) ";
                                        // The INSERT has no column list, so company, user, station
                                        // and now() must follow reg0202a's column order.
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, rr_EReg0201_E.usuario_0201, rr_EReg0201_E.estacion_0201);
                                        li_ult_secuencial = mycommand.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // An empty MAC gets the CUCS error; the return skips tran.Commit,
                                // so the station write is not kept.
                                if (rr_tipo_mensaje_E == "CUS")
                                {
                                    if (ultima_comple_vendedor == "")
                                    {
                                        rr_EEntrada.SError = "@01#CUCS#La Trama No Esta Completa (MA)%";
                                        return rr_EEntrada;
                                    }
                                    try
                                    {
                                        // LReg0121 must return at least one row for company,
                                        // MySistema, user and station; an empty result is refused
                                        // directly.
                                        cs_sql = "select * from LReg0121(@p0, @p1, @p2, @p3)";
                                        DataTable DT03 = new DataTable(Lee_DTName("DT03"));
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, MySistema, rr_EReg0201_E.usuario_0201, rr_EReg0201_E.estacion_0201);
                                        micDataAdapter = new Npgsql.NpgsqlDataAdapter();
                                        micDataAdapter.SelectCommand = mycommand;
                                        micDataAdapter.Fill(DT03);
                                        long ci_registros = DT03.Rows.Count;

                                        if (ci_registros <= 0)
                                        {
                                            rr_EEntrada.SError = "@01#DF#Este Responsable No Tiene Esta Estacion Asignada%";
                                            return rr_EEntrada;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Rethrowing turns any lookup failure into the @01#EE#
                                        // reply of the transaction-body catch.
                                        throw;
                                    }


                                    if (ls_actualizar_auto == "X")
                                    {
                                        try
                                        {
                                            //SE ACTUALIZA LA CLAVE DEL USUARIO
                                            cs_sql = " update reg0202 set password_0202 = @p0, activa_auto_0202 = '' " +
                                                     " where compania_0202 = @p1 and " +
                                                     "  usuario_0202 = @p2";

                                            // With the flag "X", one UPDATE stores nva_pwd and
                                            // clears activa_auto_0202 to ''. The next CUS login
                                            // for this user therefore goes through the password
                                            // comparison below. The values nva_pwd, company and
                                            // user bind to @p0, @p1 and @p2 in that order.
                                            mycommand.CommandText = cs_sql;
                                            Asigna_Parametros(mycommand, nva_pwd, MyCompania, rr_usuario_E);
                                            li_ult_secuencial = mycommand.ExecuteNonQuery();

                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }
                                    else
                                    {
                                        if (rr_EReg0201_E.password_0201 != nva_pwd)
                                        {
                                            rr_EEntrada.SError = "@01#CUS#Clave Incorrecta %";
                                            return rr_EEntrada;
                                        }
                                    }
                                }
                                // Commit is reached only after all checks pass, and it keeps the
                                // station row and any password update together.
                                tran.Commit();

                                rr_EEntrada.SError = "@00#Se Ejecuto Correctamente%";
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                            catch (Exception ex)
                            {
                                // Any unhandled error in the body, including the rethrow, becomes
                                // @01#EE# with the exception message, and tran.Commit is skipped.
                                rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches failures opening the connection or starting the transaction.
                            rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            System.Console.WriteLine(rr_EEntrada.SError);
                            return rr_EEntrada;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures creating the NpgsqlConnection from
                    // MyConnectionString_PG_01.
                    rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                    System.Console.WriteLine(rr_EEntrada.SError);
                    return rr_EEntrada;
                }
            }
            catch (Exception ex)
            {
                // Parsing errors land here, and their message is passed through Borra_Char_Esp
                // before it is wrapped.
                Lib_BELRELOR funcion = new Lib_BELRELOR();
                string mensaje_error = funcion.Borra_Char_Esp(ex.Message);
                rr_EEntrada.SError = "@01#EE#" + mensaje_error.Trim() + "%";
                return rr_EEntrada;
            }
        }


        /// <summary>
        /// Consortium login over OLE DB. LFS and LSD frames carry a MAC address in field 8, and LSD
        /// also carries version, bank group and a consortium id. The user row comes from
        /// LReg0203_E, and its consorcio_0203 value is stored in estacion_0201 and recorded through
        /// U0203a or I0203a.
        /// </summary>
        public ty_EEntrada IniciaConection_Consorcio_odb(bool ii_MyServerPasarela, string ii_Entrada, DateTime rr_Fecha_Temp, DateTime rr_Fecha_Ult, string ii_MyVersion_Ante, string ii_MyVersion_Act,int ii_MyGBanca, ref ty_EReg0201_E rr_EReg0201_E)
        {
            //  1)  O_PETI:Identificador de Ventana
            //  2)  O_MEN_ENT:Tipo de mensajedePeticion
            //  3)  rr_serial_E:Serial
            //  4) rr_usuario_E: Usuario
            //  5) rr_password_E:Password
            //  6) rr_fecha_E:Fecha de Envio
            //  7) rr_compania_E: Compania
            //  7) rr_sistema_E: estacion
            //  8) Mensaje

            string cs_sql = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            OleDbDataAdapter micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();

            ty_EEntrada rr_EEntrada = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();

            bool bb_Inserta_Nue = false;
            long li_ult_secuencial = 0;

            // A null ii_Entrada throws at Trim before the try and reaches the caller.
            string ls_cadena = ii_Entrada.Trim();
            string cs_back = "";
            try
            {
                //Separa la Cadena de Entrada en Sub_Cadenas
                string[] Sub_Cadena = ls_cadena.Split((char)35);

                // The same nine '#' fields as the collector methods; a short frame is answered by
                // the outermost catch.
                string rr_comando_E = Sub_Cadena[0].ToString().ToUpper().Trim();
                string rr_tipo_mensaje_E = Sub_Cadena[1].ToString().ToUpper().Trim();
                string rr_serial_E = Sub_Cadena[2].ToString().ToUpper().Trim();
                string rr_usuario_E = Sub_Cadena[3].ToString().ToUpper().Trim();
                string rr_password_E = Sub_Cadena[4].ToString().ToUpper().Trim();
                string rr_fecha_E = Sub_Cadena[5].ToString().Trim();
                string rr_compania_E = Sub_Cadena[6].ToString().ToUpper().Trim();
                string rr_sistema_E = Sub_Cadena[7].ToString().ToUpper().Trim();
                string rr_mensaje_E = Sub_Cadena[8].ToString().Trim();

                rr_EEntrada.cmd = rr_comando_E;
                rr_EEntrada.Tipo = rr_tipo_mensaje_E;
                rr_EEntrada.Serial = rr_serial_E;
                rr_EEntrada.Usuario = "";
                rr_EEntrada.Password = "";
                rr_EEntrada.Fecha_C = rr_fecha_E;
                rr_EEntrada.Compania = rr_compania_E;
                rr_EEntrada.Estacion = rr_sistema_E;
                rr_EEntrada.Data = rr_mensaje_E;
                Lib_BELRELOR funcion2 = new Lib_BELRELOR();

                // Both stay empty for message types other than LFS and LSD, which skip the MAC and
                // version checks and only need a matching password.
                string ls_MAC_Addresss = "";
                string ls_Consorcio_ID = "";
                if ((rr_tipo_mensaje_E == "LFS") || (rr_tipo_mensaje_E == "LSD"))
                {
                    // Field 8 is split on '|'. LFS needs exactly two items and takes the MAC from
                    // the second, so "X|AA-BB" yields "AA-BB".
                    string[] Sub_Mensaje = rr_mensaje_E.Split((char)124);
                    switch (rr_tipo_mensaje_E) {
                        case "LFS":
                            {
                                if (Sub_Mensaje.Length != 2)
                                {
                                    rr_EEntrada.SError = "@01#LFS#EU: Error En Trama%";
                                    return rr_EEntrada;
                                }
                                ls_MAC_Addresss = Sub_Mensaje[1].ToString().ToUpper().Trim();
                                break;
                            }
                        case "LSD":
                            {
                                // LSD needs exactly four items: MAC, client version, bank group
                                // and consortium id. The version must be one of the two accepted
                                // ones, and outside gateway mode the group must equal ii_MyGBanca.
                                // That group rejection carries the code CUS, not LSD.
                                if (Sub_Mensaje.Length != 4)
                                {
                                    rr_EEntrada.SError = "@01#"+rr_tipo_mensaje_E+"#EU: Error En Trama%";
                                    return rr_EEntrada;
                                }
                                ls_MAC_Addresss = Sub_Mensaje[0].ToString().ToUpper().Trim();
                                string f_ult_comple_vendedor = Sub_Mensaje[1].ToString().ToUpper().Trim();
                                int gbanca_08 = funcion2.val_qui_I(Sub_Mensaje[2].ToString().Trim());
                                ls_Consorcio_ID = Sub_Mensaje[3].ToString().Trim();

                                if ((f_ult_comple_vendedor != ii_MyVersion_Ante) && (f_ult_comple_vendedor != ii_MyVersion_Act))
                                {
                                    rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Debe Actualizar Este Programa%";
                                    return rr_EEntrada;
                                }

                                if (!ii_MyServerPasarela)
                                    if (gbanca_08 != ii_MyGBanca)
                                    {
                                        rr_EEntrada.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                                        return rr_EEntrada;
                                    }

                                break;
                            }

                    }

                }

                // Empty user or password fields are rejected with FE, after the LFS or LSD checks.
                if (rr_usuario_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }

                if (rr_password_E == "")
                {
                    rr_EEntrada.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return rr_EEntrada;
                }
                DateTime rr_Fecha_New = rr_Fecha_Temp;

                // The same date split and 13-character rule; secuencia is the decoding key, and a
                // field without '.' fails before the length check.
                string[] Sub_fecha = rr_fecha_E.Split((char)46);
                string llave = Sub_fecha[0];
                string secuencia = Sub_fecha[1];

                if (rr_fecha_E.Length != 13)
                {
                    rr_EEntrada.SError = "@01#FL#Error En Trama%";
                    return rr_EEntrada;
                }
                // The same 180-second clock check; it logs the gap and calls Cambia_Hora_Local but
                // never refuses the login.
                long Segundos_Dif = funcion2.Dif_En_Fecha(rr_Fecha_New, System.DateTime.Now, "S");
                long Segundos_Dif_Abs = Math.Abs(Segundos_Dif);

                if (Segundos_Dif_Abs > 180)
                {
                    funcion2.Cambia_Hora_Local(rr_Fecha_New);
                    string ls_observ = " Dif. Hora En Seg " + Segundos_Dif.ToString();
                    Inserta_reg00EE(ls_observ, "U");
                }

                // Both credentials are decoded with secuencia, and nva_pwd is built from the
                // decoded password.
                rr_usuario_E = funcion2.Decodifica_PWD_P(rr_usuario_E, secuencia);
                rr_password_E = funcion2.Decodifica_PWD_P(rr_password_E, secuencia);

                string nva_pwd = funcion2.Genera_Password_Gen(rr_password_E);
                rr_EEntrada.Usuario = rr_usuario_E;
                rr_EEntrada.Password = "";

                string ls_actualiza_mac = "";
                string ls_actualizar_auto = "";
                // LReg0203_E takes MyCompania and the decoded user.
                cs_sql = "exec LReg0203_E ?, ?";
                try
                {
                    using (OleDbConnection cn = new OleDbConnection(MyConnectionString_02))
                    {
                        try
                        {
                            li_ult_secuencial = 0;
                            cn.Open();
                            OleDbTransaction tran;
                            tran = cn.BeginTransaction();
                            OleDbCommand mycommand = cn.CreateCommand();
                            mycommand.Transaction = tran;

                            try
                            {
                                mycommand.CommandText = cs_sql;
                                Asigna_Parametros(mycommand, MyCompania, rr_usuario_E);
                                micDataAdapter = new System.Data.OleDb.OleDbDataAdapter();
                                micDataAdapter.SelectCommand = mycommand;
                                micDataAdapter.Fill(DT01);
                                long ci_registros01 = DT01.Rows.Count;

                                if (ci_registros01 <= 0)
                                {
                                    // The DF reply for an unknown user names the decoded user, as
                                    // in "@01#DF#Error No Se Encuentra Usuario USR01 Definido En
                                    // El Servidor%".
                                    rr_EEntrada.SError = "@01#DF#Error No Se Encuentra Usuario " + rr_usuario_E + " Definido En El Servidor%";
                                    return rr_EEntrada;
                                }
                                // Later rows overwrite earlier ones, so with several rows the last
                                // row's values remain. The consortium code from consorcio_0203
                                // goes into estacion_0201, so the caller reads the consortium
                                // through that field.
                                for (int li_t = 0; li_t < ci_registros01; li_t++)
                                {
                                    rr_EReg0201_E.compania_0201 = DT01.Rows[li_t]["compania_0203"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = DT01.Rows[li_t]["usuario_0203"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = DT01.Rows[li_t]["password_0203"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = DT01.Rows[li_t]["consorcio_0203"].ToString().Trim();
                                    if ((rr_tipo_mensaje_E == "LFS") || (rr_tipo_mensaje_E == "LSD"))
                                    {
                                        // For LFS and LSD, the stored MAC and activation flag are
                                        // read. An LFS login whose MAC differs from the stored one
                                        // is refused inside the loop, before the consortium write.
                                        ls_actualiza_mac = DT01.Rows[li_t]["mac_address_0203"].ToString().Trim().ToUpper();
                                        ls_actualizar_auto = DT01.Rows[li_t]["activa_auto_0203"].ToString().Trim().ToUpper();

                                        if (rr_tipo_mensaje_E == "LFS")
                                        {
                                            if (ls_MAC_Addresss != ls_actualiza_mac) 
                                            {
                                                rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Llame A La Central, Para Su Acceso %"; 
                                                return rr_EEntrada;   
                                            }
                                        }

                                    }
                                    // The v* and a* columns, vticket_0203 through aeefectivo_0203,
                                    // are copied as trimmed strings into the matching _0201 fields
                                    // for the caller.
                                    rr_EReg0201_E.vticket_0201 = DT01.Rows[li_t]["vticket_0203"].ToString().Trim();
                                    rr_EReg0201_E.aticket_0201 = DT01.Rows[li_t]["aticket_0203"].ToString().Trim();
                                    rr_EReg0201_E.vpago_servicio_0201 = DT01.Rows[li_t]["vpago_servicio_0203"].ToString().Trim();
                                    rr_EReg0201_E.apago_servicio_0201 = DT01.Rows[li_t]["apago_servicio_0203"].ToString().Trim();
                                    rr_EReg0201_E.vseguro_0201 = DT01.Rows[li_t]["vseguro_0203"].ToString().Trim();

                                    rr_EReg0201_E.varticulo_0201 = DT01.Rows[li_t]["varticulo_0203"].ToString().Trim();
                                    rr_EReg0201_E.aarticulo_0201 = DT01.Rows[li_t]["aarticulo_0203"].ToString().Trim();
                                    rr_EReg0201_E.veefectivo_0201 = DT01.Rows[li_t]["veefectivo_0203"].ToString().Trim();
                                    rr_EReg0201_E.aeefectivo_0201 = DT01.Rows[li_t]["aeefectivo_0203"].ToString().Trim();

                                    // ufecha_0201 comes from row 0; a DBNull there makes the cast
                                    // throw and ends in an @01#EE# reply.
                                    rr_EReg0201_E.ufecha_0201 = (DateTime)DT01.Rows[0]["ufecha_0203"];
                                    rr_EReg0201_E.Data = rr_mensaje_E;


                                }

                                try
                                {
                                    //SE CAPTURA EL CONSORCIO
                                    cs_sql = "exec U0203a ?, ?";
                                    // U0203a is called with company and consortium code, and any
                                    // count below 1 leads to I0203a with the same pair. Errors are
                                    // caught and ignored. Because this write runs before the LSD
                                    // and password checks, it is committed only if those checks
                                    // pass.
                                    mycommand.CommandText = cs_sql;
                                    Asigna_Parametros(mycommand, MyCompania, rr_EReg0201_E.estacion_0201);
                                    li_ult_secuencial = mycommand.ExecuteNonQuery();

                                    if (li_ult_secuencial < 1)
                                    {
                                        //SE CAPTURA EL CONSORCIO
                                        cs_sql = "exec I0203a ?, ?";
                                        mycommand.CommandText = cs_sql;
                                        Asigna_Parametros(mycommand, MyCompania, rr_EReg0201_E.estacion_0201);
                                        li_ult_secuencial = mycommand.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Only LSD takes this branch. Every other type, including LFS,
                                // whose MAC was already checked in the loop, goes to the plain
                                // password comparison in the else branch. An LSD frame with an
                                // empty MAC item is refused with the LSD code.
                                if (rr_tipo_mensaje_E == "LSD")
                                {
                                    if (ls_MAC_Addresss == "")
                                    {
                                        rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#La Trama No Esta Completa (MA)%";
                                        return rr_EEntrada;
                                    }

                                    // With the flag "X", no MAC or password comparison is made.
                                    // U0203_M is called with company, decoded user, nva_pwd and
                                    // the MAC, and a failure of that call is ignored.
                                    if (ls_actualizar_auto == "X")
                                    {
                                        try
                                        {
                                            //SE ACTUALIZA LA CLAVE Y LA MAC DEL USUARIO
                                            cs_sql = "exec U0203_M ?, ?, ?, ?";
                                            mycommand.CommandText = cs_sql;
                                            Asigna_Parametros(mycommand, MyCompania, rr_usuario_E, nva_pwd, ls_MAC_Addresss);
                                            li_ult_secuencial = mycommand.ExecuteNonQuery();

                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }
                                    else
                                    {
                                        // With any other flag, the MAC must equal the stored
                                        // mac_address_0203 before the password is compared. A
                                        // login with both a wrong MAC and a wrong password
                                        // therefore gets the call-the-centre reply, not the
                                        // wrong-password one.
                                        if (ls_MAC_Addresss != ls_actualiza_mac)
                                        {
                                            rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Llame A La Central, Para Su Acceso %";
                                            return rr_EEntrada;
                                        }
                                        
                                        if (rr_EReg0201_E.password_0201 != nva_pwd)
                                        {
                                            rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Clave Incorrecta %";
                                            return rr_EEntrada;
                                        }
                                    }
                                }
                                else if (rr_EReg0201_E.password_0201 != nva_pwd)
                                {
                                    rr_EEntrada.SError = "@01#" + rr_tipo_mensaje_E + "#Clave Incorrecta %";
                                    return rr_EEntrada;
                                }



                                // Commit is reached only after every check has passed, and it
                                // keeps the consortium row and any U0203_M update together.
                                tran.Commit();

                                rr_EEntrada.SError = "@00#Se Ejecuto Correctamente%";
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                            catch (Exception ex)
                            {
                                // Any unhandled error in the body becomes @01#EE# with the
                                // exception message, and tran.Commit is skipped.
                                rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                                System.Console.WriteLine(rr_EEntrada.SError);
                                return rr_EEntrada;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches failures opening the connection or starting the transaction.
                            rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            System.Console.WriteLine(rr_EEntrada.SError);
                            return rr_EEntrada;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures creating the OleDbConnection from MyConnectionString_02.
                    rr_EEntrada.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                    System.Console.WriteLine(rr_EEntrada.SError);
                    return rr_EEntrada;
                }
            }
            catch (Exception ex)
            {
                // Parsing errors, such as a short frame or a malformed date field, land here, and
                // their message passes through Borra_Char_Esp before it is wrapped.
                Lib_BELRELOR funcion = new Lib_BELRELOR();
                string mensaje_error = funcion.Borra_Char_Esp(ex.Message);
                rr_EEntrada.SError = "@01#EE#" + mensaje_error.Trim() + "%";
                return rr_EEntrada;
            }
        }

    } // termina la clase
} // termina el namespace
