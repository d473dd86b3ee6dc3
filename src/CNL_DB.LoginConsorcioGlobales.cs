/*
 * Authenticates a station login frame against a PostgreSQL user record. It also reads connection
 * endpoints, the database date, an IP/port status flag, and global and per-consortium settings
 * into typed records. The login path splits a '#'-delimited frame, checks the sub-fields for each
 * frame type, and decodes user and password with a salt carried in the date field. It then loads
 * the user row inside one transaction, stamps a last-call table and, for "LSD" frames, may bind a
 * device serial and password on first use before committing. The readers fill a DataTable through
 * OleDb or Traduce_Db_lee, copy columns into fields, and return a blank or partly filled record
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;

/* NPGSQL */
using Npgsql;
using NpgsqlTypes;

/* Json.NET */
using Newtonsoft.Json;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        public ty_EEntrada IniciaConection_Consorcio_pg(bool ii_MyServerPasarela, String ii_Entrada, System.DateTime rr_Fecha_Temp, System.DateTime rr_Fecha_Ult, String ii_MyVersion_Ante, String ii_MyVersion_Act, int ii_MyGBanca, ref ty_EReg0201_E rr_EReg0201_E)
        {
            String SQry = "";
            int Cta_Lote = 0;

            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
            // Both result records are reset before any parsing, so every early return hands back
            // blank fields except those already copied from the frame.
            ty_EEntrada Salida_00 = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();

            bool trans = false;
            Int64 i = 0;

            // Carga Datos.
            String Entrada = ii_Entrada.Trim();

            String PWD_DB = "";

            try
            {
                // The frame needs at least nine '#' fields in this order: command, type, serial,
                // user, password, date, company, station, data. With fewer fields the indexing
                // throws, and the outer catch turns that into an "@01#EE#...%" reply. Every field
                // except the date and the data is upper-cased, which also affects the encoded user
                // and password before decoding.
                String[] Entradas = Entrada.Split('#');
                String P_Cmd = Entradas[0].ToString().ToUpper().Trim();
                String P_Tipo = Entradas[1].ToString().ToUpper().Trim();
                String P_Serial = Entradas[2].ToString().ToUpper().Trim();
                String P_Usuario = Entradas[3].ToString().ToUpper().Trim();
                String P_Password = Entradas[4].ToString().ToUpper().Trim();
                String P_Fecha_C = Entradas[5].ToString().Trim();
                String P_Compania = Entradas[6].ToString().ToUpper().Trim();
                String P_Estacion = Entradas[7].ToString().ToUpper().Trim();
                String P_Data = Entradas[8].ToString().Trim();

                Salida_00.cmd = P_Cmd;
                Salida_00.Tipo = P_Tipo;
                Salida_00.Serial = P_Serial;
                // User and password are not echoed from the raw frame; the user is filled in only
                // after decoding, and the password is never returned.
                Salida_00.Usuario = "";
                Salida_00.Password = "";
                Salida_00.Fecha_C = P_Fecha_C;
                Salida_00.Compania = P_Compania;
                Salida_00.Estacion = P_Estacion;
                Salida_00.Data = P_Data;
                Lib_BELRELOR mLx = new Lib_BELRELOR();

                String Ser03 = "";
                String TramaAux = "";

                // An "LFS" data field must be exactly two '|' parts, for example "x|AB12". The
                // second part, upper-cased, becomes Ser03, which the row loop later compares with
                // mac_address_0203.
                if (P_Tipo == "LFS")
                {
                    String[] Tramas = P_Data.Split('|');
                    if (Tramas.Length != 2)
                    {
                        Salida_00.SError = "@01#LFS#EU: Error En Trama%";
                        return Salida_00;
                    }
                    Ser03 = Tramas[1].ToString().ToUpper().Trim();
                }

                // An "LSD" data field must be exactly four '|' parts: serial, client version,
                // group number and a trailing value. The version must equal one of the two
                // accepted versions, otherwise the client is told to update.
                if (P_Tipo == "LSD")
                {
                    String[] Tramas = P_Data.Split('|');
                    if (Tramas.Length != 4)
                    {
                        Salida_00.SError = "@01#" + P_Tipo + "#EU: Error En Trama%";
                        return Salida_00;
                    }
                    Ser03 = Tramas[0].ToString().ToUpper().Trim();
                    String P_Data_Cli = Tramas[1].ToString().ToUpper().Trim();
                    // The group number is converted by mLx.val_qui_I. It is compared only when
                    // this server is not a pasarela server.
                    int i_GBanca = mLx.val_qui_I(Tramas[2].ToString().Trim());
                    TramaAux = Tramas[3].ToString().Trim();

                    if (P_Data_Cli != ii_MyVersion_Ante && P_Data_Cli != ii_MyVersion_Act)
                    {
                        Salida_00.SError = "@01#" + P_Tipo + "#Debe Actualizar Este Programa%";
                        return Salida_00;
                    }
                    if (!ii_MyServerPasarela)
                    {
                        if (i_GBanca != ii_MyGBanca)  // No Estoy En el Consorcio correcto se desconecta
                        {
                            Salida_00.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                            return Salida_00;
                        }
                    }
                }

                // These blank checks run on the still-encoded values, after trimming and
                // upper-casing.
                if (P_Usuario == "")
                {
                    Salida_00.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return Salida_00;
                }
                if (P_Password == "")
                {
                    Salida_00.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return Salida_00;
                }

                DateTime vFecha_Temp = rr_Fecha_Temp;

                // The date field is split on '.'. The part after the first dot is the salt used to
                // decode user and password. For example, "0123456789.XY" gives the number
                // "0123456789" and the salt "XY".
                String[] vFecha_Entra = P_Fecha_C.Split('.');
                String vNum_Fecha_C = vFecha_Entra[0];
                String PWD_Salt = vFecha_Entra[1];

                // The whole date field must be exactly 13 characters, as in the example above. Any
                // other length is rejected with the "FL" code.
                if (P_Fecha_C.Length != 13)
                {
                    Salida_00.SError = "@01#FL#Error En Trama%";
                    return Salida_00;
                }



                // Dif_En_Fecha is asked for the gap between rr_Fecha_Temp and now with unit "S".
                // Math.Abs makes the direction irrelevant. With a gap of -200, the absolute value
                // 200 exceeds 180, so Cambia_Hora_Local is called with the reference time and the
                // signed gap is logged through Inserta_reg00EE with "U". A gap of 150 in either
                // direction does nothing. Login continues in both cases.
                long Dif_Tiempo_Seg = mLx.Dif_En_Fecha(vFecha_Temp, DateTime.Now, "S");
                long Dif_Tiempo_Seg_Nvo = Math.Abs(Dif_Tiempo_Seg);
                if (Dif_Tiempo_Seg_Nvo > 180)
                {
                    mLx.Cambia_Hora_Local(vFecha_Temp);

                    String SDif_Tiempo_Seg = " Dif. Hora En Seg " + Dif_Tiempo_Seg.ToString();
                    Inserta_reg00EE(SDif_Tiempo_Seg, "U");
                }


                // Both values are decoded with the same salt taken from the date field. The
                // decoded password then goes through Genera_Password_Gen, and that result, not the
                // decoded text, is what is compared with or written to password_0203 below.
                P_Usuario = mLx.Decodifica_PWD_P(P_Usuario, PWD_Salt);
                P_Password = mLx.Decodifica_PWD_P(P_Password, PWD_Salt);

                // 03-MAR-21 Cambio Para Colocar Fecha Dinamica
                String PWD_AUTORIZADOR = mLx.Genera_Password_Gen(P_Password);

                // From here on the reply carries the decoded user name; the password field stays
                // empty.
                Salida_00.Usuario = P_Usuario;
                Salida_00.Password = "";


                // Filled from the user's row only for "LFS" and "LSD" frames; they feed the serial
                // check and the first-use binding below.
                String Ser03_BD = "";
                String If_Activa_Auto = "";

                // The user row comes from the LReg0203_E set-returning function, called with named
                // parameters for company and decoded user.
                SQry = "select * from LReg0203_E(@compania,@usuario)";

                try
                {

                    // The connection is disposed when the block ends. Every early return below
                    // happens before Commit, so the last-call stamp and any binding update made on
                    // those paths are not committed.
                    using (NpgsqlConnection mDbConn_110 = new NpgsqlConnection(MyConnectionString_PG_01))
                    {

                        try
                        {
                            i = 0;
                            mDbConn_110.Open();

                            // The read, the reg0203a stamp and the reg0203 binding all run through
                            // this one command on this one transaction, so they commit together at
                            // the end or not at all.
                            var Transaction_110 = mDbConn_110.BeginTransaction();

                            var MyCMD_110 = mDbConn_110.CreateCommand();

                            MyCMD_110.Transaction = Transaction_110;

                            try
                            {

                                MyCMD_110.CommandText = SQry;
                                // The command object is reused for every statement, so its
                                // parameters are cleared each time the text changes; otherwise
                                // names from the previous statement would still be attached.
                                MyCMD_110.Parameters.Clear();
                                MyCMD_110.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                MyCMD_110.Parameters.AddWithValue("@usuario", P_Usuario);

                                adapter = new NpgsqlDataAdapter();
                                adapter.SelectCommand = MyCMD_110;
                                adapter.Fill(DT_DBLot);

                                var sLintem_110 = DT_DBLot.Rows.Count;

                                // No row for this company and user rejects the login and names the
                                // decoded user in the message.
                                if (sLintem_110 <= 0)
                                {
                                    Salida_00.SError = "@01#DF#Error No Se Encuentra Usuario " + P_Usuario + " Definido En El Servidor%";
                                    return Salida_00;
                                }

                                // Every returned row is copied into the same record, so the last
                                // row's values win. For "LFS", each row's mac_address_0203 must
                                // equal the frame serial, or the login is rejected on that row.
                                for (Cta_Lote = 0; Cta_Lote < sLintem_110; Cta_Lote++)
                                {
                                    rr_EReg0201_E.compania_0201 = DT_DBLot.Rows[Cta_Lote]["compania_0203"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = DT_DBLot.Rows[Cta_Lote]["usuario_0203"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = DT_DBLot.Rows[Cta_Lote]["password_0203"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = DT_DBLot.Rows[Cta_Lote]["estacion_0203"].ToString().Trim();
                                    // For "LSD" the serial is only captured here; whether it must
                                    // match depends on activa_auto_0203 further down.
                                    if (P_Tipo == "LFS" || P_Tipo == "LSD")
                                    {
                                        Ser03_BD = DT_DBLot.Rows[Cta_Lote]["mac_address_0203"].ToString().Trim().ToUpper();
                                        If_Activa_Auto = DT_DBLot.Rows[Cta_Lote]["activa_auto_0203"].ToString().Trim().ToUpper();
                                        if (P_Tipo == "LFS")
                                        {
                                            if (Ser03 != Ser03_BD)
                                            {
                                                Salida_00.SError = "@01#" + P_Tipo + "#Llame A La Central, Para Su Acceso %";
                                                
                                                return Salida_00;
                                            }
                                        }

                                    }
                                    rr_EReg0201_E.vticket_0201 = DT_DBLot.Rows[Cta_Lote]["vticket_0203"].ToString().Trim();
                                    rr_EReg0201_E.aticket_0201 = DT_DBLot.Rows[Cta_Lote]["aticket_0203"].ToString().Trim();
                                    rr_EReg0201_E.vpago_servicio_0201 = DT_DBLot.Rows[Cta_Lote]["vpago_servicio_0203"].ToString().Trim();
                                    rr_EReg0201_E.apago_servicio_0201 = DT_DBLot.Rows[Cta_Lote]["apago_servicio_0203"].ToString().Trim();
                                    rr_EReg0201_E.vseguro_0201 = DT_DBLot.Rows[Cta_Lote]["vseguro_0203"].ToString().Trim();
                                    rr_EReg0201_E.varticulo_0201 = DT_DBLot.Rows[Cta_Lote]["varticulo_0203"].ToString().Trim();
                                    rr_EReg0201_E.aarticulo_0201 = DT_DBLot.Rows[Cta_Lote]["aarticulo_0203"].ToString().Trim();
                                    rr_EReg0201_E.veefectivo_0201 = DT_DBLot.Rows[Cta_Lote]["veefectivo_0203"].ToString().Trim();
                                    rr_EReg0201_E.aeefectivo_0201 = DT_DBLot.Rows[Cta_Lote]["aeefectivo_0203"].ToString().Trim();
                                    // The value is cast directly to DateTime. A NULL in that
                                    // column throws, which the inner catch reports as
                                    // "@01#EE#...%".
                                    rr_EReg0201_E.ufecha_0201 = (DateTime)DT_DBLot.Rows[0]["ufecha_0203"];
                                    // The raw data field is passed back unchanged for the caller.
                                    rr_EReg0201_E.Data = P_Data;
                                }

                                // Stamps the last-call time in reg0203a, keyed by company and the
                                // user's estacion_0203 value stored as consorcio_0203a. If the
                                // update touches no row, a row is inserted instead. Exceptions
                                // here are swallowed so the stamp cannot end the login.
                                try
                                {
                                    // Actualiza la tabla 1st contador de fecha de llamada
                                    SQry = " update reg0203a set ufecha_0203a = now() "
                                            + " where compania_0203a = @compania and "
                                            + " consorcio_0203a = @consorcio";
                                    MyCMD_110.CommandText = SQry;
                                    MyCMD_110.Parameters.Clear();
                                    MyCMD_110.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                    MyCMD_110.Parameters.AddWithValue("@consorcio", rr_EReg0201_E.estacion_0201);
                                    i = MyCMD_110.ExecuteNonQuery();
                                    if (i < 1)
                                    {
                                        // The insert reuses the @compania and @consorcio
                                        // parameters still attached from the update, which is why
                                        // they are not cleared first.
                                        SQry = " insert into reg0203a (compania_0203a, consorcio_0203a, ufecha_0203a) values (@compania,@consorcio,now() );";
                                        MyCMD_110.CommandText = SQry;
                                        i = MyCMD_110.ExecuteNonQuery();
                                    }


                                }
                                catch (Exception)
                                {
                                }

                                //Autorizador Nuevo
                                if (P_Tipo == "LSD")
                                {
                                    // An "LSD" login must carry a non-empty serial in the first
                                    // data part.
                                    if (Ser03 == "")
                                    {
                                        Salida_00.SError = "@01#" + P_Tipo + "#La Trama No Esta Completa (MA)%";
                                        return Salida_00;
                                    }

                                    // When activa_auto_0203 is "X", the login is treated as first
                                    // use. The derived password and the frame serial are written
                                    // to the user row, and the flag is cleared, so later logins
                                    // take the else branch. No password comparison happens on this
                                    // path, and update errors are swallowed.
                                    if (If_Activa_Auto == "X")
                                    {
                                        try
                                        {
                                            SQry = " update reg0203 set"
                                                + " password_0203 = @password,"
                                                + " mac_address_0203 = @mac,"
                                                + " activa_auto_0203 = ''"
                                                + " where compania_0203 = @compania and usuario_0203 = @usuario";
                                            MyCMD_110.CommandText = SQry;
                                            MyCMD_110.Parameters.Clear();
                                            // Npgsql binds these by name, so the order of the
                                            // AddWithValue calls does not have to follow the order
                                            // in the SQL text.
                                            MyCMD_110.Parameters.AddWithValue("@usuario", P_Usuario);
                                            MyCMD_110.Parameters.AddWithValue("@password", PWD_AUTORIZADOR);
                                            MyCMD_110.Parameters.AddWithValue("@mac", Ser03);
                                            MyCMD_110.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                            i = MyCMD_110.ExecuteNonQuery();
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                    else
                                    {
                                        // Once bound, an "LSD" login needs both the stored serial
                                        // and the stored derived password to match.
                                        if (Ser03 != Ser03_BD)
                                        {
                                            Salida_00.SError = "@01#" + P_Tipo + "#Llame A La Central, Para Su Acceso %";

                                            return Salida_00;
                                        }

                                        if (rr_EReg0201_E.password_0201 != PWD_AUTORIZADOR)
                                        {
                                            Salida_00.SError = "@01#" + P_Tipo + "#Clave Incorrecta %";

                                            return Salida_00;
                                        }
                                    }


                                }
                                else if (rr_EReg0201_E.password_0201 != PWD_AUTORIZADOR)
                                {
                                    // Every type other than "LSD", including "LFS" whose serial
                                    // was checked in the row loop, is decided here by the password
                                    // comparison alone.
                                    Salida_00.SError = "@01#" + P_Tipo + "#Clave Incorrecta %";
                                    return Salida_00;
                                }

                                // Reached only after all checks pass; committing makes the
                                // last-call stamp and any first-use binding permanent.
                                Transaction_110.Commit();
                                Salida_00.SError = "@00#Se Ejecuto Correctamente%";
                                Console.WriteLine(Salida_00.SError);
                                return Salida_00;
                            }
                            catch (Exception e)
                            {
                                // Catches failures from the query, the casts and the checks; the
                                // exception text is wrapped in the same "@01#EE#...%" shape and
                                // also written to the console.
                                Salida_00.SError = "@01#EE#" + e.Message.ToString().Trim() + "%";
                                Console.WriteLine(Salida_00.SError);
                                return Salida_00;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Covers failures while opening the connection or starting the
                            // transaction.
                            Salida_00.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            Console.WriteLine(Salida_00.SError);
                            return Salida_00;
                        }
                    }
                }
                catch (Exception ex110)
                {
                    // Covers failures raised while the connection object itself is created or
                    // disposed.
                    Salida_00.SError = "@01#EE#" + ex110.Message.ToString().Trim() + "%";
                    Console.WriteLine(Salida_00.SError);
                    return Salida_00;

                }


            }
            catch (Exception ex_Gral)
            {
                // Covers frame parsing errors such as missing '#' fields or a date without a '.'.
                // The message passes through Borra_Char_Esp, and unlike the inner catches it is
                // not written to the console.
                String Salida_01 = "@01#EE#" + new Lib_BELRELOR().Borra_Char_Esp(ex_Gral.Message).Trim() + "%";
                Salida_00.SError = Salida_01;
                return Salida_00;
            }
        }

        /// <summary>
        /// Reads the endpoint settings for a user from MyConnectionString_02 through the LReg0201_C
        /// procedure. There are five groups (nl, rt, va, sg, bt), each with ip, port, url and
        /// network type. With no rows or on any exception it returns a blank record, so callers
        /// cannot tell "not found" from "failed". With several rows the last one wins.
        /// </summary>
        public ty_EReg0201_C LConfConection_Est(String ii_Usuario)
        {
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            ty_EReg0201_C rr_EReg0201_C = new ty_EReg0201_C();

            bool trans = false;
            Int64 i = 0;

            // OleDb binds '?' placeholders by position, so the company parameter must be added
            // before the user parameter; the "@" names are not used for matching.
            String SQry = "exec LReg0201_C ?,?";
            try
            {

                using (OleDbConnection mDbConn_100 = new OleDbConnection(MyConnectionString_02))
                {

                    try
                    {
                        i = 0;
                        mDbConn_100.Open();

                        OleDbCommand MyCMD_100 = mDbConn_100.CreateCommand();

                        MyCMD_100.CommandText = SQry;
                        MyCMD_100.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyCMD_100.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = MyCMD_100;
                        adapter.Fill(DT_DBLot);

                        var sLintem_100 = DT_DBLot.Rows.Count;

                        if (sLintem_100 <= 0)
                        {
                            return rr_EReg0201_C;
                        }

                        // The Int64 counter is narrowed to int for row indexing; each pass
                        // overwrites all twenty fields.
                        for (i = 0; i < sLintem_100; i++)
                        {
                            rr_EReg0201_C.nl_ip_0201 = DT_DBLot.Rows[(int)i]["nl_ip_0201"].ToString().Trim();
                            rr_EReg0201_C.nl_port_0201 = DT_DBLot.Rows[(int)i]["nl_port_0201"].ToString().Trim();
                            rr_EReg0201_C.nl_url_0201 = DT_DBLot.Rows[(int)i]["nl_url_0201"].ToString().Trim();
                            rr_EReg0201_C.nl_net_tipo_0201 = DT_DBLot.Rows[(int)i]["nl_net_tipo_0201"].ToString().Trim();

                            rr_EReg0201_C.rt_ip_0201 = DT_DBLot.Rows[(int)i]["rt_ip_0201"].ToString().Trim();
                            rr_EReg0201_C.rt_port_0201 = DT_DBLot.Rows[(int)i]["rt_port_0201"].ToString().Trim();
                            rr_EReg0201_C.rt_url_0201 = DT_DBLot.Rows[(int)i]["rt_url_0201"].ToString().Trim();
                            rr_EReg0201_C.rt_net_tipo_0201 = DT_DBLot.Rows[(int)i]["rt_net_tipo_0201"].ToString().Trim();

                            rr_EReg0201_C.va_ip_0201 = DT_DBLot.Rows[(int)i]["va_ip_0201"].ToString().Trim();
                            rr_EReg0201_C.va_port_0201 = DT_DBLot.Rows[(int)i]["va_port_0201"].ToString().Trim();
                            rr_EReg0201_C.va_url_0201 = DT_DBLot.Rows[(int)i]["va_url_0201"].ToString().Trim();
                            rr_EReg0201_C.va_net_tipo_0201 = DT_DBLot.Rows[(int)i]["va_net_tipo_0201"].ToString().Trim();

                            rr_EReg0201_C.sg_ip_0201 = DT_DBLot.Rows[(int)i]["sg_ip_0201"].ToString().Trim();
                            rr_EReg0201_C.sg_port_0201 = DT_DBLot.Rows[(int)i]["sg_port_0201"].ToString().Trim();
                            rr_EReg0201_C.sg_url_0201 = DT_DBLot.Rows[(int)i]["sg_url_0201"].ToString().Trim();
                            rr_EReg0201_C.sg_net_tipo_0201 = DT_DBLot.Rows[(int)i]["sg_net_tipo_0201"].ToString().Trim();

                            rr_EReg0201_C.bt_ip_0201 = DT_DBLot.Rows[(int)i]["bt_ip_0201"].ToString().Trim();
                            rr_EReg0201_C.bt_port_0201 = DT_DBLot.Rows[(int)i]["bt_port_0201"].ToString().Trim();
                            rr_EReg0201_C.bt_url_0201 = DT_DBLot.Rows[(int)i]["bt_url_0201"].ToString().Trim();
                            rr_EReg0201_C.bt_net_tipo_0201 = DT_DBLot.Rows[(int)i]["bt_net_tipo_0201"].ToString().Trim();
                        }
                        return rr_EReg0201_C;
                    }
                    catch (Exception ex)
                    {
                        return rr_EReg0201_C;
                    }
                }
            }
            catch (Exception ex)
            {
                return rr_EReg0201_C;
            }
        }

        /// <summary>
        /// Same lookup as LConfConection_Est, but keyed by device address through LReg0201_C_MA.
        /// Only the first row is read, and only the nl, rt, va and sg groups are filled; the bt
        /// fields stay at their defaults.
        /// </summary>
        public ty_EReg0201_C LConfConection_Colector(String ii_mac_address_0201)
        {
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            ty_EReg0201_C rr_EReg0201_C = new ty_EReg0201_C();

            bool trans = false;
            Int64 i = 0;

            String SQry = "exec LReg0201_C_MA ?,?";
            try
            {

                using (OleDbConnection mDbConn_100 = new OleDbConnection(MyConnectionString_02))
                {

                    try
                    {
                        i = 0;
                        mDbConn_100.Open();

                        OleDbCommand MyCMD_100 = mDbConn_100.CreateCommand();

                        MyCMD_100.CommandText = SQry;
                        MyCMD_100.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        // Positional binding again: company first, then the address, matching the
                        // two '?' placeholders.
                        MyCMD_100.Parameters.AddWithValue("@mac_address", ii_mac_address_0201 ?? "");

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = MyCMD_100;
                        adapter.Fill(DT_DBLot);

                        var sLintem_100 = DT_DBLot.Rows.Count;

                        if (sLintem_100 <= 0)
                        {
                            return rr_EReg0201_C;
                        }
                        Int32 i2 = 0;

                        rr_EReg0201_C.nl_ip_0201 = DT_DBLot.Rows[(int)i2]["nl_ip_0201"].ToString().Trim();
                        rr_EReg0201_C.nl_port_0201 = DT_DBLot.Rows[(int)i2]["nl_port_0201"].ToString().Trim();
                        rr_EReg0201_C.nl_url_0201 = DT_DBLot.Rows[(int)i2]["nl_url_0201"].ToString().Trim();
                        rr_EReg0201_C.nl_net_tipo_0201 = DT_DBLot.Rows[(int)i2]["nl_net_tipo_0201"].ToString().Trim();

                        rr_EReg0201_C.rt_ip_0201 = DT_DBLot.Rows[(int)i2]["rt_ip_0201"].ToString().Trim();
                        rr_EReg0201_C.rt_port_0201 = DT_DBLot.Rows[(int)i2]["rt_port_0201"].ToString().Trim();
                        rr_EReg0201_C.rt_url_0201 = DT_DBLot.Rows[(int)i2]["rt_url_0201"].ToString().Trim();
                        rr_EReg0201_C.rt_net_tipo_0201 = DT_DBLot.Rows[(int)i2]["rt_net_tipo_0201"].ToString().Trim();

                        rr_EReg0201_C.va_ip_0201 = DT_DBLot.Rows[(int)i2]["va_ip_0201"].ToString().Trim();
                        rr_EReg0201_C.va_port_0201 = DT_DBLot.Rows[(int)i2]["va_port_0201"].ToString().Trim();
                        rr_EReg0201_C.va_url_0201 = DT_DBLot.Rows[(int)i2]["va_url_0201"].ToString().Trim();
                        rr_EReg0201_C.va_net_tipo_0201 = DT_DBLot.Rows[(int)i2]["va_net_tipo_0201"].ToString().Trim();

                        rr_EReg0201_C.sg_ip_0201 = DT_DBLot.Rows[(int)i2]["sg_ip_0201"].ToString().Trim();
                        rr_EReg0201_C.sg_port_0201 = DT_DBLot.Rows[(int)i2]["sg_port_0201"].ToString().Trim();
                        rr_EReg0201_C.sg_url_0201 = DT_DBLot.Rows[(int)i2]["sg_url_0201"].ToString().Trim();
                        rr_EReg0201_C.sg_net_tipo_0201 = DT_DBLot.Rows[(int)i2]["sg_net_tipo_0201"].ToString().Trim();

                        return rr_EReg0201_C;
                    }
                    catch (Exception ex)
                    {
                        return rr_EReg0201_C;
                    }
                }
            }
            catch (Exception ex)
            {
                return rr_EReg0201_C;
            }
        }

        /// <summary>
        /// Returns the date reported by the LFecha_DB procedure on MyConnectionString_01. On an
        /// empty result, a non-date value or any exception it returns 1 January 1900 instead, so
        /// callers must treat that value as "unknown".
        /// </summary>
        public DateTime Lee_Fecha_Servidor()

        {
            String SError = "";
            String aQry = "";
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            OleDbDataAdapter adapter = new OleDbDataAdapter();

            // Sentinel returned on every failure path.
            DateTime vFecha = new DateTime(1900, 1, 1);

            try
            {

                using (OleDbConnection mDbConn_02 = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {


                        mDbConn_02.Open();

                        aQry = "exec LFecha_DB ";
                        OleDbCommand mDbcmd_02 = mDbConn_02.CreateCommand();
                        mDbcmd_02.CommandText = aQry;

                        adapter.SelectCommand = mDbcmd_02;

                        Lib_BELRELOR mLUtil = new Lib_BELRELOR();
                        bool Transaccionado = false;
                        int i_Mientras = 0;

                        // Retries the fill while the failure passes
                        // mLx.busca_combinacion_string_and on the exception text together with
                        // SLock and SDeadLock, with no pause between attempts. Any other failure
                        // returns the sentinel at once. The counter is checked before it is
                        // incremented, so attempts 1 to 51 can retry and the 52nd failure gives
                        // up: at most 52 fills.
                        do
                        {
                            try
                            {
                                adapter.Fill(DT_DBLot);
                                Transaccionado = true;

                            }
                            catch (Exception eg5)
                            {
                                // busca_combinacion_string_and

                                String eg5a = eg5.Message;
                                String[] DeadLock = { eg5a, SLock, SDeadLock };

                                if (i_Mientras > 50 || !mLUtil.busca_combinacion_string_and(DeadLock))
                                {
                                    SError = "No Pudo Leer Fecha Del Servidor, " + eg5.Message;
                                    return vFecha;
                                }
                                i_Mientras = i_Mientras + 1;

                            }
                        } while (!Transaccionado);  // Si no encontro dead lock

                        long sLint = DT_DBLot.Rows.Count;
                        if (sLint <= 0) return vFecha;

                        try
                        {
                            // Reads the first column of the first row, whatever its name. A value
                            // that is not a DateTime makes the cast throw and returns the
                            // sentinel.
                            DateTime mFecha = (DateTime)DT_DBLot.Rows[0][0];
                            return mFecha;

                        }
                        catch (Exception ex)
                        {
                            return vFecha;
                        }
                    }
                    catch (Exception)
                    {
                        return vFecha;
                    }
                }
            }
            catch (Exception)
            {
                return vFecha;
            }
        }

        /// <summary>
        /// Tells whether an IP/port entry is active for the current company through the L0023
        /// procedure. It is true only when a row exists and its statu_0023, trimmed and
        /// upper-cased, equals "A". A missing row, any other status or any exception gives false.
        /// </summary>
        public Boolean Lee_Ip_Port_Activa(String ii_Ip_Port)
        {
            String SError = "";
            String aQry = "";
            String vNombre = "";
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            try
            {

                using (OleDbConnection mDbConn_03 = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        mDbConn_03.Open();


                        aQry = "exec L0023 ?,?";
                        OleDbCommand mDbcmd_03 = mDbConn_03.CreateCommand();
                        mDbcmd_03.CommandText = aQry;
                        // Positional OleDb parameters: company, then the ip/port text, matching
                        // the two '?' placeholders.
                        mDbcmd_03.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        mDbcmd_03.Parameters.AddWithValue("@ip_port", ii_Ip_Port ?? "");

                        adapter.SelectCommand = mDbcmd_03;
                        adapter.Fill(DT_DBLot);

                        long sLint = DT_DBLot.Rows.Count;
                        if (sLint <= 0) return false;

                        vNombre = DT_DBLot.Rows[0]["statu_0023"].ToString().Trim().ToUpper();
                        if (vNombre == "A") return true;

                        return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // V4.40
        public ty_EGlobales_00GN Lee_Globales_00GN_odb_pg(String ii_MyDB, Boolean if_Web)
        {
            // Reads the company's global settings from the first row returned through
            // Traduce_Db_lee. Both a procedure-call text and a select text are passed along with
            // ii_MyDB. Every exception is swallowed, so a failed parse leaves the fields before it
            // filled and the rest at their defaults. if_NecAutorizacion is always returned as
            // false.
            String Salida_XML = "";
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_00GN rr_Globales_00GN = new ty_EGlobales_00GN();
            rr_Globales_00GN.if_NecAutorizacion = false;
            try
            {
                // The company value is placed inside single quotes directly in both query texts.
                String Qry_exec = "LGlobales_00GN '" + MyCompania + "'";
                String Qry_Sql = " select * from LGlobales_00GN('" + MyCompania + "')";
                DT_DBLot = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long sLint = DT_DBLot.Rows.Count;
                if (sLint > 0)
                {
                    try
                    {
                        rr_Globales_00GN.Nombre_Banca = DT_DBLot.Rows[0]["descr_a_00NL"].ToString().Trim();
                        rr_Globales_00GN.Minuto_Vence_Ticket = int.Parse(DT_DBLot.Rows[0]["dia_vence_art_00NL"].ToString().Trim());
                        rr_Globales_00GN.max_pago_tss_00GN = int.Parse(DT_DBLot.Rows[0]["max_pago_tss_00GN"].ToString().Trim());

                        rr_Globales_00GN.max_linea_x_ticket_00GN = int.Parse(DT_DBLot.Rows[0]["max_linea_x_ticket_00GN"].ToString().Trim());
                        rr_Globales_00GN.max_linea_gene_comb_00GN = int.Parse(DT_DBLot.Rows[0]["max_linea_gene_comb_00GN"].ToString().Trim());

                        rr_Globales_00GN.graba_bitacora_00GN = DT_DBLot.Rows[0]["graba_bitacora_00GN"].ToString().Trim();
                        rr_Globales_00GN.graba_transaccional_00GN = DT_DBLot.Rows[0]["graba_transaccional_00GN"].ToString().Trim();


                        // Both flags default to false, and any non-empty column text counts as
                        // true. The second flag is read only when the first is set, so it stays
                        // false whenever the connect flag is empty.
                        rr_Globales_00GN.if_conecta_hacienda_00GN = false;
                        rr_Globales_00GN.if_v_conf_hacienda_00GN = false;
                        String if_conecta_hacienda_00GN  = DT_DBLot.Rows[0]["if_conecta_hacienda_00GN"].ToString().Trim();
                        if (if_conecta_hacienda_00GN != "")
                        {
                            rr_Globales_00GN.if_conecta_hacienda_00GN = true;

                            String if_v_conf_hacienda_00GN = DT_DBLot.Rows[0]["if_v_conf_hacienda_00GN"].ToString().Trim();
                            if (if_v_conf_hacienda_00GN != "") rr_Globales_00GN.if_v_conf_hacienda_00GN = true;
                        }
                        // Stays null unless the group-list parse below succeeds.
                        rr_Globales_00GN.LGrupoLot_NoVentaLocal = null;
                        rr_Globales_00GN.sever_00GN = DT_DBLot.Rows[0]["sever_00GN"].ToString().Trim();
                        rr_Globales_00GN.datebase_00GN = DT_DBLot.Rows[0]["datebase_00GN"].ToString().Trim();
                        rr_Globales_00GN.if_deposita_ticket_00GN = DT_DBLot.Rows[0]["if_deposita_ticket_00GN"].ToString().Trim();
                        rr_Globales_00GN.ident_prog_00GN = DT_DBLot.Rows[0]["ident_prog_00GN"].ToString().Trim();
                        // These three columns are parsed with decimal.Parse and the current
                        // culture, so the decimal separator in the stored text must match it.
                        rr_Globales_00GN.min_recarga_00GN = decimal.Parse(DT_DBLot.Rows[0]["min_recarga_00GN"].ToString().Trim());
                        rr_Globales_00GN.max_recarga_00GN = decimal.Parse(DT_DBLot.Rows[0]["max_recarga_00GN"].ToString().Trim());
                        rr_Globales_00GN.max_recarga_xdia_00GN = decimal.Parse(DT_DBLot.Rows[0]["max_recarga_xdia_00GN"].ToString().Trim());
                        rr_Globales_00GN.max_gastos_sin_apro_00GN = int.Parse(DT_DBLot.Rows[0]["max_gastos_sin_apro_00GN"].ToString().Trim());
                        rr_Globales_00GN.usa_cuadre_dia_act_00GN = DT_DBLot.Rows[0]["usa_cuadre_dia_act_00GN"].ToString().Trim();
                        rr_Globales_00GN.tiempo_agencia_pasarela_00GN = int.Parse(DT_DBLot.Rows[0]["tiempo_agencia_pasarela_00GN"].ToString().Trim());
                        // Web callers get ten more than the stored value, for example 20 becomes
                        // 30.
                        if (if_Web) rr_Globales_00GN.tiempo_agencia_pasarela_00GN = rr_Globales_00GN.tiempo_agencia_pasarela_00GN + 10;

                        try
                        {
                            // The group list is split on '-' and each item trimmed, so "A - B-C"
                            // becomes ["A","B","C"]. An empty column still yields a one-element
                            // list holding "", because Split always returns at least one element.
                            String vGrupoLot = DT_DBLot.Rows[0]["grupo_lot_no_vlocal_00GN"].ToString().Trim().ToUpper();
                            String[] Vec_GrupoLot = vGrupoLot.Split('-');
                            if (Vec_GrupoLot.Length > 0)
                            {
                                List<String> List_Aux_GL = new List<String>();
                                for (int i_V1 = 0; i_V1 < Vec_GrupoLot.Length; i_V1++)
                                {
                                    List_Aux_GL.Add(Vec_GrupoLot[i_V1].Trim());
                                }
                                rr_Globales_00GN.LGrupoLot_NoVentaLocal = List_Aux_GL;
                            }
                        }
                        catch (Exception eg1)
                        {
                        }
                    }
                    catch (Exception eG2)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            return rr_Globales_00GN;
        }
        // Fin De V4.40

        // V4.40
        public List<ty_EGlobales_01GN> Lee_Globales_01GN_odb_pg(String ii_MyDB)
        {
            // Builds one ty_EGlobales_01GN per row of LGlobales_01GN for the company. When the
            // query returns no rows, the list holds a single default record instead of being
            // empty. If Traduce_Db_lee throws, the rows collected so far, possibly none, are
            // returned.
            String Salida_XML = "";
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            List<ty_EGlobales_01GN> List_Globales_01GN = new List<ty_EGlobales_01GN>();
            ty_EGlobales_01GN Aux_Globales_01GN = new ty_EGlobales_01GN();

            try
            {

                String Qry_exec = "LGlobales_01GN '" + MyCompania + "'";
                String Qry_Sql = "select * from LGlobales_01GN('" + MyCompania + "')";
                DT_DBLot = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long sLint = DT_DBLot.Rows.Count;
                if (sLint <= 0) List_Globales_01GN.Add(Aux_Globales_01GN);

                Int32 i = 0;
                while (i < sLint)
                {
                    try
                    {
                        // A fresh instance per row, so list entries never share one object.
                        Aux_Globales_01GN = new ty_EGlobales_01GN();
                        Aux_Globales_01GN.consorcio_a_01GN = DT_DBLot.Rows[i]["consorcio_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.descr_01GN = DT_DBLot.Rows[i]["descr_01GN"].ToString().Trim();
                        Aux_Globales_01GN.gbanca_a_01GN = int.Parse(DT_DBLot.Rows[i]["gbanca_a_01GN"].ToString().Trim());
                        Aux_Globales_01GN.estacion_a_01GN = DT_DBLot.Rows[i]["estacion_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.sec_ticket_01GN = DT_DBLot.Rows[i]["sec_ticket_01GN"].ToString().Trim();
                        Aux_Globales_01GN.sec_pago_01GN = DT_DBLot.Rows[i]["sec_pago_01GN"].ToString().Trim();
                        Aux_Globales_01GN.max_apago_seg_01GN = int.Parse(DT_DBLot.Rows[i]["max_apago_seg_01GN"].ToString().Trim());
                        Aux_Globales_01GN.grupo_c_numero_01GN = DT_DBLot.Rows[i]["grupo_c_numero_01GN"].ToString().Trim();
                        Aux_Globales_01GN.necesita_de_01GN = DT_DBLot.Rows[i]["necesita_de_01GN"].ToString().ToUpper().Trim();
                        Aux_Globales_01GN.aprobar_p_url_01GN = DT_DBLot.Rows[i]["aprobar_p_url_01GN"].ToString().Trim();
                        Aux_Globales_01GN.consorcio_alla_01GN = DT_DBLot.Rows[i]["consorcio_alla_01GN"].ToString().Trim();
                        Aux_Globales_01GN.usuario_a_01GN = DT_DBLot.Rows[i]["usuario_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.password_a_01GN = DT_DBLot.Rows[i]["password_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.key_a_01GN = DT_DBLot.Rows[i]["key_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.cert_file_name_01GN = DT_DBLot.Rows[i]["cert_file_name_01GN"].ToString().Trim();
                        Aux_Globales_01GN.tiene_Num_Gana_a_01GN = DT_DBLot.Rows[i]["tiene_Num_Gana_a_01GN"].ToString().Trim();
                        Aux_Globales_01GN.c_aprobar_ip_01GN = DT_DBLot.Rows[i]["c_aprobar_ip_01GN"].ToString().Trim();
                        Aux_Globales_01GN.c_aprobar_puerto_01GN = int.Parse(DT_DBLot.Rows[i]["c_aprobar_puerto_01GN"].ToString().Trim());
                        Aux_Globales_01GN.c_aprobar_url_01GN = DT_DBLot.Rows[i]["c_aprobar_url_01GN"].ToString().Trim();
                        // A row is added only after every column parsed; a non-numeric gbanca,
                        // max_apago_seg or c_aprobar_puerto value makes the catch skip that row
                        // silently.
                        List_Globales_01GN.Add(Aux_Globales_01GN);
                    }
                    catch (Exception eG2)
                    {
                    }
                    i = i + 1;
                }
                return List_Globales_01GN;
            }
            catch (Exception)
            {
                return List_Globales_01GN;
            }

        }
        // Fin de V4.40

        // V4.40
        public ty_EGlobales_01GN Lee_01GN_XGrupoLot_odb_pg(String ii_GrupoLot, String ii_MyDB)
        {
            // Fetches the consortium record for one lottery group through L01GN, reading only the
            // first row. The group text goes through Literal_Sql before being quoted into both
            // query texts. No rows gives a default record. A parse failure returns the record with
            // the fields set before the failing column and the rest at defaults.
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_01GN Aux_Globales_01GN = new ty_EGlobales_01GN();


            try
            {

                String Qry_exec = "L01GN '" + MyCompania + "','" + Literal_Sql(ii_GrupoLot) + "'";
                String Qry_Sql = "select * from L01GN('" + MyCompania + "','" + Literal_Sql(ii_GrupoLot) + "')";
                DT_DBLot = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long sLint = DT_DBLot.Rows.Count;
                if (sLint <= 0) return Aux_Globales_01GN;

                Int32 i = 0;
                try
                {
                    // The record is replaced before filling, so a partial result returned from the
                    // catch below contains only this row's data.
                    Aux_Globales_01GN = new ty_EGlobales_01GN();

                    Aux_Globales_01GN.consorcio_a_01GN = DT_DBLot.Rows[i]["consorcio_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.descr_01GN = DT_DBLot.Rows[i]["descr_01GN"].ToString().Trim();
                    Aux_Globales_01GN.gbanca_a_01GN = int.Parse(DT_DBLot.Rows[i]["gbanca_a_01GN"].ToString().Trim());
                    Aux_Globales_01GN.estacion_a_01GN = DT_DBLot.Rows[i]["estacion_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.sec_ticket_01GN = DT_DBLot.Rows[i]["sec_ticket_01GN"].ToString().Trim();
                    Aux_Globales_01GN.sec_pago_01GN = DT_DBLot.Rows[i]["sec_pago_01GN"].ToString().Trim();
                    Aux_Globales_01GN.max_apago_seg_01GN = int.Parse(DT_DBLot.Rows[i]["max_apago_seg_01GN"].ToString().Trim());
                    Aux_Globales_01GN.grupo_c_numero_01GN = DT_DBLot.Rows[i]["grupo_c_numero_01GN"].ToString().Trim();

                    Aux_Globales_01GN.necesita_de_01GN = DT_DBLot.Rows[i]["necesita_de_01GN"].ToString().ToUpper().Trim();
                    Aux_Globales_01GN.aprobar_p_url_01GN = DT_DBLot.Rows[i]["aprobar_p_url_01GN"].ToString().Trim();
                    Aux_Globales_01GN.consorcio_alla_01GN = DT_DBLot.Rows[i]["consorcio_alla_01GN"].ToString().Trim();
                    Aux_Globales_01GN.usuario_a_01GN = DT_DBLot.Rows[i]["usuario_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.password_a_01GN = DT_DBLot.Rows[i]["password_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.key_a_01GN = DT_DBLot.Rows[i]["key_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.cert_file_name_01GN = DT_DBLot.Rows[i]["cert_file_name_01GN"].ToString().Trim();
                    Aux_Globales_01GN.tiene_Num_Gana_a_01GN = DT_DBLot.Rows[i]["tiene_Num_Gana_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.c_aprobar_ip_01GN = DT_DBLot.Rows[i]["c_aprobar_ip_01GN"].ToString().Trim();
                    Aux_Globales_01GN.c_aprobar_puerto_01GN = int.Parse(DT_DBLot.Rows[i]["c_aprobar_puerto_01GN"].ToString().Trim());
                    Aux_Globales_01GN.c_aprobar_url_01GN = DT_DBLot.Rows[i]["c_aprobar_url_01GN"].ToString().Trim();
                    return Aux_Globales_01GN;

                }
                catch (Exception eG2)
                {
                    return Aux_Globales_01GN;
                }

            }
            catch (Exception)
            {
            }

            return Aux_Globales_01GN;
        }
        // Fin De V4.40

        // V4.40
        public ty_EGlobales_01GN Lee_01GN_odb_pg(String ii_MyDB, String ii_Consorcio)
        {
            // Same read as Lee_01GN_XGrupoLot_odb_pg, but selected by consortium code through
            // L01GN_D. Only the first row is used; an empty result or a failing column gives a
            // default or partly filled record.
            DataTable DT_DBLot = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_01GN Aux_Globales_01GN = new ty_EGlobales_01GN();

            try
            {
                String Qry_exec = "L01GN_D '" + MyCompania + "','" + Literal_Sql(ii_Consorcio) + "'";
                String Qry_Sql = "select * from L01GN_D('" + MyCompania + "','" + Literal_Sql(ii_Consorcio) + "')";
                DT_DBLot = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long sLint = DT_DBLot.Rows.Count;
                if (sLint <= 0) return Aux_Globales_01GN;

                Int32 i = 0;
                try
                {
                    Aux_Globales_01GN = new ty_EGlobales_01GN();

                    Aux_Globales_01GN.consorcio_a_01GN = DT_DBLot.Rows[i]["consorcio_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.descr_01GN = DT_DBLot.Rows[i]["descr_01GN"].ToString().Trim();
                    Aux_Globales_01GN.gbanca_a_01GN = int.Parse(DT_DBLot.Rows[i]["gbanca_a_01GN"].ToString().Trim());
                    Aux_Globales_01GN.estacion_a_01GN = DT_DBLot.Rows[i]["estacion_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.sec_ticket_01GN = DT_DBLot.Rows[i]["sec_ticket_01GN"].ToString().Trim();
                    Aux_Globales_01GN.sec_pago_01GN = DT_DBLot.Rows[i]["sec_pago_01GN"].ToString().Trim();
                    Aux_Globales_01GN.max_apago_seg_01GN = int.Parse(DT_DBLot.Rows[i]["max_apago_seg_01GN"].ToString().Trim());
                    Aux_Globales_01GN.grupo_c_numero_01GN = DT_DBLot.Rows[i]["grupo_c_numero_01GN"].ToString().Trim();

                    Aux_Globales_01GN.necesita_de_01GN = DT_DBLot.Rows[i]["necesita_de_01GN"].ToString().ToUpper().Trim();
                    Aux_Globales_01GN.aprobar_p_url_01GN = DT_DBLot.Rows[i]["aprobar_p_url_01GN"].ToString().Trim();
                    Aux_Globales_01GN.consorcio_alla_01GN = DT_DBLot.Rows[i]["consorcio_alla_01GN"].ToString().Trim();
                    Aux_Globales_01GN.usuario_a_01GN = DT_DBLot.Rows[i]["usuario_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.password_a_01GN = DT_DBLot.Rows[i]["password_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.key_a_01GN = DT_DBLot.Rows[i]["key_a_01GN"].ToString().Trim();
                    Aux_Globales_01GN.cert_file_name_01GN = DT_DBLot.Rows[i]["cert_file_name_01GN"].ToString().Trim();
                    Aux_Globales_01GN.tiene_Num_Gana_a_01GN = DT_DBLot.Rows[i]["tiene_Num_Gana_a_01GN"].ToString().Trim();

                    Aux_Globales_01GN.c_aprobar_ip_01GN = DT_DBLot.Rows[i]["c_aprobar_ip_01GN"].ToString().Trim();
                    Aux_Globales_01GN.c_aprobar_puerto_01GN = int.Parse(DT_DBLot.Rows[i]["c_aprobar_puerto_01GN"].ToString().Trim());
                    Aux_Globales_01GN.c_aprobar_url_01GN = DT_DBLot.Rows[i]["c_aprobar_url_01GN"].ToString().Trim();
                    return Aux_Globales_01GN;

                }
                catch (Exception eG2)
                {
                    return Aux_Globales_01GN;
                }

            }
            catch (Exception)
            {
            }

            return Aux_Globales_01GN;
        }
        // Fin De V4.40

        // Valor de texto para colocar entre comillas simples en la consulta
        private static String Literal_Sql(String ii_Valor)
        {
            // A null value becomes "", and each single quote is doubled, so "O'Neil" becomes
            // "O''Neil". Only quotes are changed, so the result must be placed between single
            // quotes in the query text.
            return (ii_Valor ?? "").Replace("'", "''");
        }
    }

}
