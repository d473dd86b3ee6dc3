/*
 * Builds the global settings object for CNL_DB, runs one-off queries, and validates terminal
 * log-in frames against SQL Server through OleDb or against PostgreSQL through Npgsql.
 * LLena_EVGlobales reads a settings file, stores its first field in MyPATH, and copies instance
 * fields plus fixed values into an E_VGlobales. Traduce_Db_lee picks one of two query texts
 * depending on a backend flag. Both IniciaConection_Est methods split a '#'-delimited frame into
 * nine fields and reject bad frames, versions or passwords. They then read the user row and record
 * station activity in one transaction, which is committed only on the success path. Each return
 * from those two methods carries its outcome, success included, in SError as "@code#...%".
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Configuration;
//referencias
using System.Data.OleDb;
using Npgsql;
using TELVADEX;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        //------------------------------------------------------
        public E_VGlobales LLena_EVGlobales()
        {
            // LeeFile fills aa_SMake through ref with the file text. The file name is fixed and is
            // looked up under MyWelratecTemp, so that field must be set before this method runs.
            Lib_BELRELOR aa_Lib = new Lib_BELRELOR();
            String aa_SMake = "";
            aa_Lib.LeeFile(MyWelratecTemp + "cf_welratec_V19N_ADM.txt", ref aa_SMake);
            String[] aa_Sat1;
            // Only the first '|' field is used. Text with no '|' still splits into one element, so
            // aa_Sat1[0] is then the whole text, trimmed, and an untouched aa_SMake gives "".
            aa_Sat1 = aa_SMake.Split('|');

            // This overwrites the instance field MyPATH, which is copied into rr_EVG.Path below,
            // so calling this method also changes every later read of MyPATH in the class.
            MyPATH = aa_Sat1[0].ToString().Trim(); ;

            E_VGlobales rr_EVG = new E_VGlobales();
            rr_EVG.MyDB = this.aa_MyDB;
            rr_EVG.dbase_driver = "SQLServer";
            rr_EVG.ConnectionString_01 = this.MyConnectionString_01;
            rr_EVG.ConnectionString_02 = this.MyConnectionString_02; ;
            rr_EVG.ConnectionString_01_Otro_Consorcio = this.MyConnectionString_01_OtroConsorcio; ;
            rr_EVG.ConnectionString_PG_01 = MyConnectionString_PG_01;
            rr_EVG.ConnectionString_PG_02 = MyConnectionString_PG_02;
            rr_EVG.Maquina = Environment.MachineName;
            rr_EVG.Sistema = MySistema;
            rr_EVG.User = "";
            rr_EVG.Password = "";
            rr_EVG.Correo = "notificaciones@correo.example";
            rr_EVG.PasswordCorreo = "<PASSWORD_CORREO>";
            rr_EVG.Host = aa_AppSettings["SmtpHost"];
            rr_EVG.Path = MyPATH;
            rr_EVG.Path_Rp = MyPATH_Rp;
            rr_EVG.Path_WelratecTemp = MyWelratecTemp;
            rr_EVG.Server = "172.21.0.170";
            rr_EVG.DBconection = "";
            rr_EVG.DataBase = "db_BELRELOR_NL_BA";
            rr_EVG.Compania = MyCompania;
            rr_EVG.Fecha_graba = "ymd";
            rr_EVG.fecha_lee = "mdy";
            rr_EVG.Title = MyTitle;
            rr_EVG.TituloPantalla = MyTituloPantalla;
            rr_EVG.FormatIC = "";
            rr_EVG.FormatIN = "";
            rr_EVG.FormatDC = "";
            rr_EVG.FormatDN = "";
            rr_EVG.Usuario = "";
            rr_EVG.UserDB = "usuario_db";
            rr_EVG.PasswordDB = "<PASSWORD_DB>";
            rr_EVG.FileLocal = "";
            rr_EVG.String_Temp_table = "";
            rr_EVG.String_Temp_index = "";
            rr_EVG.MonedaL = "";
            rr_EVG.compania_descr = "";
            rr_EVG.MascotaMillonaria = aa_MascotaMillonaria;
            rr_EVG.ZodiacoMillonario = aa_ZodiacoMillonario;
            // The third character of TipoConnection selects the isolation level in the switch
            // below. With "OSU" the character at index 2 is 'U', which gives ReadUncommitted.
            rr_EVG.TipoConnection = "OSU";
            rr_EVG.ConnectionTimeout = 15;
            rr_EVG.DBCommandTimeout = 300;
            rr_EVG.CmdCommandTimeout = 300;
            rr_EVG.TipoQuery = "o";
            rr_EVG.UProcAlmacenados = "p";
            rr_EVG.SInsert = SInsert;
            rr_EVG.SDuplicate = SDuplicate;
            //--------------------------------
            rr_EVG.SLock = this.SLock;
            rr_EVG.SDeadLock = this.SDeadLock;
            rr_EVG.Consorcio_LN = aa_Consorcio_LN;
            rr_EVG.STimeOut = this.STimeOut;
            rr_EVG.SExpire = this.SExpire;

            // This default stays when TipoConnection is shorter than three characters, or when its
            // third character is 'Q', 'T' or any letter without a case.
            rr_EVG.IsolationLevel = System.Data.IsolationLevel.ReadUncommitted;

            if (rr_EVG.TipoConnection.Length > 2)
            {
                // Indexing [2] is only reached after the length check above. The match is
                // case-sensitive, so a lower-case 'u' keeps the default.
                switch (rr_EVG.TipoConnection[2])
                {
                    case 'H': rr_EVG.IsolationLevel = System.Data.IsolationLevel.Chaos; break;
                    case 'C': rr_EVG.IsolationLevel = System.Data.IsolationLevel.ReadCommitted; break;
                    case 'U': rr_EVG.IsolationLevel = System.Data.IsolationLevel.ReadUncommitted; break;
                    case 'R': rr_EVG.IsolationLevel = System.Data.IsolationLevel.RepeatableRead; break;
                    case 'S': rr_EVG.IsolationLevel = System.Data.IsolationLevel.Serializable; break;
                    case 'P': rr_EVG.IsolationLevel = System.Data.IsolationLevel.Unspecified; break;
                    case 'Q': break;
                    case 'T': break;
                }
            }
            rr_EVG.FDec = MyFDec;
            rr_EVG.Char_esp = aa_Char_esp;
            rr_EVG.Consorcio_LN = aa_Consorcio_LN;
            rr_EVG.Consorcio_Hacienda = aa_Consorcio_Hacienda;
            return rr_EVG;

        }
        //---------------------------
        public String Lee_SInsert()
        {
            return SInsert.ToString();
        }
        //---------------------------
        public String Lee_SDuplicate()
        {
            return SDuplicate.ToString();
        }
        //---------------------------
        public string Lee_MyCompania()
        {
            return MyCompania;
        }
        //---------------------------
        public string Lee_MySistema()
        {
            return MySistema;
        }
        //---------------------------
        public string Lee_DTName(string ii_Parte)
        {
            // The part name is trimmed and upper-cased, then suffixed with the minutes, seconds
            // and four fractional-second digits of the current time. For example, " dt01 " at
            // 10:05:12.3456 gives "DT01" + "05123456" = "DT0105123456". The suffix repeats every
            // hour.
            string SS = ii_Parte.Trim().ToUpper();
            SS = SS + DateTime.Now.ToString("mmssffff");
            return SS;
        }
        //---------------------------
        public String Lee_MyConnectionString(int ii_cual)
        {
            // Only the value 2 selects the second connection string. Any other value, including 0,
            // 1 and negatives, falls back to MyConnectionString_01.
            if (ii_cual == 2)
            {
                return MyConnectionString_02;
            }
            else
            {
                return MyConnectionString_01;
            }
        }
        //----------------------------------------
        public ty_EEntrada Limpia_EEntrada()
        {
            // Gives a fresh record with every listed text field empty, so the callers below fill
            // only the fields they have parsed.
            ty_EEntrada ss = new ty_EEntrada
            {
                cmd = "",
                Tipo = "",
                Serial = "",
                Usuario = "",
                Password = "",
                Fecha_C = "",
                Compania = "",
                Estacion = "",
                Data = "",
                Version = "",
            };
            return ss;
        }
        //----------------------------------------
        public ty_EReg0201_E Limpia_EReg0201_E()
        {
            // ufecha_0201 starts at 1 January 1900 and keeps that date until a user row is read.
            // The "a…" and "v…" permission fields start empty.
            ty_EReg0201_E ss = new ty_EReg0201_E
            {
                compania_0201 = "",
                usuario_0201 = "",
                password_0201 = "",
                estacion_0201 = "",
                vticket_0201 = "",
                aticket_0201 = "",
                vpago_servicio_0201 = "",
                apago_servicio_0201 = "",
                vseguro_0201 = "",
                aseguro_0201 = "",
                varticulo_0201 = "",
                aarticulo_0201 = "",
                veefectivo_0201 = "",
                aeefectivo_0201 = "",
                ufecha_0201 = new DateTime(1900, 1, 1),
                Data = "",
            };
            return ss;
        }
        //----------------------------------------
        public System.Data.DataTable Traduce_Db_lee(String ii_MyDB,
            String ii_Sql_odb, String ii_Sql_pg)
        {
            // The table name comes from Lee_DTName, so it changes with the clock on each call.
            System.Data.DataTable k = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                long nn;
                // Only the exact, case-sensitive "pg" routes to PostgreSQL with
                // MyConnectionString_PG_01 and ii_Sql_pg. Any other value, null included, uses
                // OleDb with MyConnectionString_01 and ii_Sql_odb; the unused query text is
                // ignored.
                if (ii_MyDB == "pg")
                {
                    using (NpgsqlConnection con = new NpgsqlConnection(MyConnectionString_PG_01))
                    {
                        con.Open();
                        NpgsqlCommand cmd = con.CreateCommand();
                        cmd.CommandText = ii_Sql_pg;
                        NpgsqlDataAdapter da = new NpgsqlDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(k);
                    }
                }
                else
                {
                    using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                    {
                        con.Open();
                        OleDbCommand cmd = con.CreateCommand();
                        cmd.CommandText = ii_Sql_odb;
                        System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(k);
                    }
                }
                nn = k.Rows.Count;
                // A table is returned as filled only when it has at least one row.
                if (nn > 0)
                {
                    return k;
                }
            }
            catch (System.Exception ex)
            {
            }
            // Zero rows and any exception both end here with a new table that has no rows and no
            // columns. Callers that read a column by name must check Rows.Count first.
            k = new System.Data.DataTable(Lee_DTName("DT01"));
            return k;
        }
        //---------------------------------
        public ty_EEntrada IniciaConection_Est_odb(bool ii_MyServerPasarela, String ii_Entrada,
               System.DateTime rr_Fecha_Temp,  System.DateTime rr_Fecha_Ult,
                String ii_MyVersion_Ante, String ii_MyVersion_Act, int ii_MyGBanca , String ii_IpEntrante,   
               ty_EGlobales_00GN ii_EGlobales_00GN, ref ty_EReg0201_E rr_EReg0201_E, ref E_Reg9411 rr_Reg9411)
        {
            // MyError is reused. It first holds the timing-check message, then the day serial sent
            // after '|'.
            String MyError = "";
            // k is filled by the user query and later replaced by a fresh table for the
            // LGlobales_09GN check.
            System.Data.DataTable k = new System.Data.DataTable(Lee_DTName("DT01"));
            System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter();
            // rr_EReg0201_E is reset through ref before any check, so a rejected request never
            // leaves a previous user's data in the caller's record.
            ty_EEntrada ss = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();
            var tr = false;
            long nn = 0;
            string tt = "";
            //------------------
            ii_Entrada = ii_Entrada.Trim();

            try
            {
                String[] aa_Sat;
                // Frame layout is cmd#tipo#serial#usuario#password#fecha#compania#estacion#data.
                // Fewer than nine fields throws, and the outermost catch reports that as
                // "@01#EE#...%". A '#' inside the data would cut it short. Type, serial, user,
                // password, company and station are upper-cased; fecha and data keep their case.
                aa_Sat = ii_Entrada.Split('#');
                string aa_cmd = aa_Sat[0].ToString().ToUpper().Trim();
                string aa_Tipo = aa_Sat[1].ToString().ToUpper().Trim();
                string aa_Serial = aa_Sat[2].ToString().ToUpper().Trim();
                string aa_Serial_Temp = "";
                string aa_Usuario = aa_Sat[3].ToString().ToUpper().Trim();
                string aa_Password = aa_Sat[4].ToString().ToUpper().Trim();
                string aa_Fecha_C = aa_Sat[5].ToString().Trim();
                string tt_Compania = aa_Sat[6].ToString().ToUpper().Trim();
                string aa_Estacion = aa_Sat[7].ToString().ToUpper().Trim();
                string aa_Data = aa_Sat[8].ToString().Trim();

                //-------------------------------------------------------------
                if (ii_MyServerPasarela == false)
                {
                   bool il_LecturaDemorada = false;
                   try
                   {
                      // A serial longer than two characters that ends in ".E" sets
                      // il_LecturaDemorada and loses the suffix, so "AB12.E" becomes "AB12" with
                      // the flag true. A bare ".E" is kept as is. The serial is already
                      // upper-cased, so ".e" matches too.
                      if (aa_Serial.Length > 2)
                      {
                        if (aa_Serial.Substring(aa_Serial.Length - 2, 2) == ".E")
                        {
                            il_LecturaDemorada = true;
                            aa_Serial = aa_Serial.Substring(0, aa_Serial.Length - 2);
                        }
                      }
                   }
                   catch (Exception)
                   {

                   }
                    CNL_DB_03 xCNL_DB_03 = new CNL_DB_03();
                    // The stripped serial is passed here and later stored in ss.Serial. Any
                    // non-empty message ends the request with code @35 and the request type.
                    MyError = xCNL_DB_03.IfChequeaTiempoConexion_AgentePasarela
                        (ii_EGlobales_00GN.tiempo_agencia_pasarela_00GN, ii_MyGBanca,
                        rr_Fecha_Temp, aa_Estacion, ii_IpEntrante,
                        aa_Serial, aa_Data, aa_Tipo,il_LecturaDemorada);
                    if (MyError != "")
                    {
                        ss.SError = "@35#" + aa_Tipo + "#" + MyError + "%";
                        return ss;
                    }
                }

                // The type and raw data are recorded before the later checks, so rr_Reg9411
                // carries them even for requests rejected from here on.
                rr_Reg9411.peti_tipo_9411 = aa_Tipo;
                rr_Reg9411.peti_contenido_9411 = aa_Data;
                MyError = "";
                if (ii_MyServerPasarela==true)
                {
                    // Status checks run in this order: station, then bank, then consortium. Each
                    // must be exactly "A", and the first failure decides the code (@50, @51 or
                    // @52).
                    ty_EConBanEst xConBanEst = Lee_ConBanDEst(aa_Estacion);

                    if (xConBanEst.statu_9005 != "A")
                    {
                       ss.SError = "@50#" + aa_Tipo + "#La Estacion No Esta Activa%";
                       return ss;
                    }
                    if (xConBanEst.statu_9003 != "A")
                    {
                       ss.SError = "@51#" + aa_Tipo + "#La Banca No Esta Activa%";
                       return ss;
                    }
                    if (xConBanEst.statu_9002 != "A")
                    {
                       ss.SError = "@52#" + aa_Tipo + "#El Consorcio No Esta Activo%";
                       return ss;
                    }
                   //--------------------------------------------------------
                   if (aa_Tipo != "LSD") 
                   {
                     string[] aa_Sat1;
                     aa_Sat1 = aa_Serial.Split('|');
                     if (aa_Sat1.Length != 2)
                     {
                        ss.SError = "@24#" + aa_Tipo + "#Necesita Serial De Apertura Dia%";
                        return ss;
                     }
                     aa_Serial = aa_Sat1[0].ToString().ToUpper().Trim();
                     MyError = aa_Sat1[1].ToString().ToUpper().Trim();
                     string xSerial_Dia = Lee_Serial_Del_Dia_WS(aa_Estacion);
                     if (xSerial_Dia == "")
                     {
                        ss.SError = "@24#" + aa_Tipo + "#Necesita Serial De Apertura Dia%";
                        return ss;
                     }
                     if (xSerial_Dia != MyError)
                     {
                        ss.SError = "@53#" + aa_Tipo + "#El Serial Del Dia No Es Correcto%";
                        return ss;
                     }
                   }
                }
                // ss keeps the parsed fields. User and password stay empty until they have been
                // decoded and checked below.
                ss.cmd = aa_cmd;
                ss.Tipo = aa_Tipo;
                ss.Serial = aa_Serial;
                ss.Usuario = "";
                ss.Password = "";
                ss.Fecha_C = aa_Fecha_C;
                ss.Compania = tt_Compania;
                ss.Estacion = aa_Estacion;
                ss.Data = aa_Data;

                Lib_BELRELOR aa_Lib = new Lib_BELRELOR();
                string vv = "";
                string vv_MacAddress = "";
                // LFS data must be exactly two '|' parts. The second part, upper-cased, becomes vv
                // and is later compared with the stored MAC address of every user row.
                if (aa_Tipo == "LFS")
                {
                    string[] aa_SatS;
                    aa_SatS = aa_Data.Split('|');
                    if (aa_SatS.Length != 2)
                    {
                        ss.SError = "@01#LFS#EU: Error En Trama%";
                        return ss;
                    }
                    vv = aa_SatS[1].ToString().ToUpper().Trim();
                }
                //----------------------------
                if ((aa_Tipo == "CUS") || (aa_Tipo == "LSD"))
                {
                    string[] aa_SatS;
                    aa_SatS = aa_Data.Split('|');
                    if (aa_SatS.Length != 3)
                    {
                        ss.SError = "@01#" + aa_Tipo + "#EU: Error En Trama%";
                        return ss;
                    }
                    vv = aa_SatS[0].ToString().ToUpper().Trim();
                    string aa_Ver = aa_SatS[1].ToString().ToUpper().Trim();
                    int tt_ii = aa_Lib.val_qui_I(aa_SatS[2].ToString().Trim());
                    if ((aa_Ver != ii_MyVersion_Ante) && (aa_Ver != ii_MyVersion_Act))
                    {
                        ss.SError = "@01#" + aa_Tipo + "#Debe Actualizar Este Programa%";
                        return ss;
                    }
                    ss.Version = aa_Ver;
                    if (ii_MyServerPasarela == false)
                    {
                        if (tt_ii != ii_MyGBanca)
                        {
                           ss.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                           return ss;
                        }
                    }
                }
                //------------------validando contraseñas
                if (aa_Usuario == "")
                {
                    ss.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return ss;
                }
                if (aa_Password == "")
                {
                    ss.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return ss;
                }
                //-----------------
                DateTime vv_Fecha = rr_Fecha_Temp;
                string[] tt_Sat;
                // The date field needs a dot, or tt_Sat[1] throws and the outermost catch reports
                // it. The text after the first dot, rr, is the key for decoding. The 13-character
                // check runs only after the split, so a 13-character field without a dot throws
                // instead of getting @01#FL. A valid shape is "123456.789012".
                tt_Sat = aa_Fecha_C.Split('.');
                string xx = tt_Sat[0];
                string rr = tt_Sat[1];
                if (aa_Fecha_C.Length != 13)
                {
                    ss.SError = "@01#FL#Error En Trama%";
                    return ss;
                }
                //-----------------
                long gg = aa_Lib.Dif_En_Fecha(vv_Fecha, DateTime.Now, "S");
                long dd_Dif = Math.Abs(gg);
                if (dd_Dif > 180)
                {
                    aa_Lib.Cambia_Hora_Local(vv_Fecha);
                    string sdf2 = " Dif. Hora En Seg " + gg.ToString();
                    Inserta_reg00EE(sdf2, "U");
                }
                // Both values are decoded with rr. The decoded password is later used raw for
                // LGlobales_09GN and through Genera_Password_Gen for the comparison with
                // password_0201.
                aa_Usuario = aa_Lib.Decodifica_PWD_P(aa_Usuario, rr);
                aa_Password = aa_Lib.Decodifica_PWD_P(aa_Password, rr);

                string aa_Password_Gen = aa_Lib.Genera_Password_Gen(aa_Password);
                ss.Usuario = aa_Usuario;
                ss.Password = aa_Password;
                string vv_MacAddress_BD = "";
                string vv_activa_auto_0201 = "";

                // OleDb binds '?' placeholders by position, so the names given to AddWithValue are
                // only labels. The order in which parameters are added must match the procedure's
                // parameter order. This path uses MyConnectionString_02 and the instance
                // MyCompania, not the company sent in the frame.
                tt = @"exec LReg0201_E ?, ?";
                try
                {
                    using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_02))
                    {
                        try
                        {
                            nn = 0;
                            con01.Open();
                            // Every later command shares this transaction. It is committed only on
                            // the success path, so each early return leaves its updates
                            // uncommitted when the connection is disposed.
                            OleDbTransaction tran = con01.BeginTransaction();
                            OleDbCommand cmd = con01.CreateCommand();
                            cmd.Transaction = tran;
                            try
                            {
                                cmd.CommandText = tt;
                                cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                cmd.Parameters.AddWithValue("@usuario", aa_Usuario ?? "");
                                da = new System.Data.OleDb.OleDbDataAdapter();
                                da.SelectCommand = cmd;
                                da.Fill(k);
                                long rr_ii = k.Rows.Count;
                                // An empty result means the decoded user is not defined for
                                // MyCompania, and the error names that decoded user.
                                if (rr_ii <= 0)
                                {
                                    ss.SError = @"@01#DF#Error No Se Encuentra Usuario " + aa_Usuario + @" Definido En El Servidor%";
                                    return ss;
                                }
                                //-------------------
                                for (int yy = 0; yy < rr_ii; yy++)
                                {
                                    rr_EReg0201_E.compania_0201 = k.Rows[yy]["compania_0201"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = k.Rows[yy]["usuario_0201"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = k.Rows[yy]["password_0201"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = k.Rows[yy]["estacion_0201"].ToString().Trim();
                                    if ((aa_Tipo == "CUS") || (aa_Tipo == "LFS") || (aa_Tipo=="LSD"))
                                    {
                                        vv_MacAddress_BD = k.Rows[yy]["mac_address_0201"].ToString().Trim().ToUpper();
                                        vv_activa_auto_0201 = k.Rows[yy]["activa_auto_0201"].ToString().Trim().ToUpper();

                                        if ((aa_Tipo == "LFS") || (aa_Tipo == "LSD"))
                                        {
                                          if (vv != vv_MacAddress_BD)
                                          {
                                              ss.SError = "@01#" + aa_Tipo + "#Llame A La Central, Para Su Acceso%";
                                             return ss;
                                          }
                                        }
                                    }
                                    rr_EReg0201_E.vticket_0201 = k.Rows[yy]["vticket_0201"].ToString().Trim();
                                    rr_EReg0201_E.aticket_0201 = k.Rows[yy]["aticket_0201"].ToString().Trim();
                                    rr_EReg0201_E.vpago_servicio_0201 = k.Rows[yy]["vpago_servicio_0201"].ToString().Trim();
                                    rr_EReg0201_E.apago_servicio_0201 = k.Rows[yy]["apago_servicio_0201"].ToString().Trim();
                                    rr_EReg0201_E.vseguro_0201 = k.Rows[yy]["vseguro_0201"].ToString().Trim();
                                    rr_EReg0201_E.varticulo_0201 = k.Rows[yy]["varticulo_0201"].ToString().Trim();
                                    rr_EReg0201_E.aarticulo_0201 = k.Rows[yy]["aarticulo_0201"].ToString().Trim();
                                    rr_EReg0201_E.veefectivo_0201 = k.Rows[yy]["veefectivo_0201"].ToString().Trim();
                                    rr_EReg0201_E.aeefectivo_0201 = k.Rows[yy]["aeefectivo_0201"].ToString().Trim();
                                    rr_EReg0201_E.ufecha_0201 = (DateTime)k.Rows[0]["ufecha_0201"];
                                    rr_EReg0201_E.Data = aa_Data;
                                }
                                //---------------------
                                try
                                {
                                    // I0201a, and for CUS also I0201b with the same two
                                    // parameters, run inside the transaction. Any exception from
                                    // them is dropped, so the log-in continues whether or not the
                                    // activity was recorded.
                                    tt = @"exec I0201a ?, ?";
                                    cmd.CommandText = tt;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                    cmd.Parameters.AddWithValue("@estacion", rr_EReg0201_E.estacion_0201 ?? "");
                                    nn = cmd.ExecuteNonQuery();
                                    //-------------
                                    if (aa_Tipo == "CUS")
                                    {
                                        tt = @"exec I0201b ?, ?";
                                        cmd.CommandText = tt;
                                        nn = cmd.ExecuteNonQuery();
                                    }
                                    //------------------
                                }
                                catch (System.Exception ex)
                                {
                                }
                                //--------------
                                if ((aa_Tipo == "CUS") || (aa_Tipo=="LSD"))
                                {
                                    if (vv == "")
                                    {
                                        ss.SError = "@01#" + aa_Tipo + "#La Trama No Esta Completa (MA)%";
                                        return ss;
                                    }
                                    if (vv_activa_auto_0201 == "X")
                                    {
                                        // A failure of U0201_M is dropped as well, and the request
                                        // is still accepted.
                                        try
                                        {
                                            tt = @"exec U0201_M ?, ?, ?, ?";
                                            cmd.CommandText = tt;
                                            cmd.Parameters.Clear();
                                            cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                            cmd.Parameters.AddWithValue("@usuario", aa_Usuario ?? "");
                                            cmd.Parameters.AddWithValue("@password", aa_Password_Gen ?? "");
                                            cmd.Parameters.AddWithValue("@mac", vv);
                                            nn = cmd.ExecuteNonQuery();
                                        }
                                        catch (System.Exception ex)
                                        {

                                        }

                                    }
                                    else
                                    {
                                        if (vv != vv_MacAddress_BD)
                                        {
                                            ss.SError = "@01#" + aa_Tipo + "#Llame A La Central, Para Su Acceso%";
                                            return ss;
                                        }
                                        if (rr_EReg0201_E.password_0201 != aa_Password_Gen)
                                        {
                                            ss.SError = "@01#" + aa_Tipo + "#Clave Incorrecta%";
                                            return ss;
                                        }
                                    }
                                }
                                else if ((rr_EReg0201_E.password_0201 != "") && (rr_EReg0201_E.password_0201 != aa_Password_Gen))
                                {
                                    ss.SError = "@01#" + aa_Tipo + "#Clave Incorrecta%";
                                    return ss;
                                }
                                //---------------
                                if (rr_EReg0201_E.password_0201 == "" )
                                {
                                    try
                                    {
                                        k = new System.Data.DataTable(Lee_DTName("DT01"));
                                        tt = @"exec LGlobales_09GN ?, ?, ?";
                                        cmd.CommandText = tt;
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                                        cmd.Parameters.AddWithValue("@usuario", aa_Usuario ?? "");
                                        cmd.Parameters.AddWithValue("@password", aa_Password ?? "");
                                        da = new System.Data.OleDb.OleDbDataAdapter();
                                        da.SelectCommand = cmd;
                                        da.Fill(k);
                                        rr_ii = k.Rows.Count;
                                        if (rr_ii <= 0)
                                        {
                                            ss.SError = @"@01#DF#Error No Se Encuentra Usuario " + aa_Usuario + @" Definido En El Servidor, 09GN%";
                                            return ss;
                                        }
                                    }
                                    catch (System.Exception ex3)
                                    {
                                        ss.SError = @"@01#DF#Error No Leer Usuario " + aa_Usuario + @" En El Servidor, 09GN%";
                                        return ss;
                                    }
                                }
                                //---------------------
                                tran.Commit();
                                ss.SError = "@00#Se Ejecuto Correctamente%";
                                Console.WriteLine(ss.SError);
                                return ss;
                            }
                            catch (System.Exception ex)
                            {
                                // Catches SQL, column or cast failures inside the transaction. The
                                // raw exception message is placed between "#EE#" and '%' without
                                // Borra_Char_Esp and is also written to the console.
                                ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                                Console.WriteLine(ss.SError);
                                return ss;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Reached when Open or BeginTransaction fails, before any command has
                            // run.
                            ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            Console.WriteLine(ss.SError);
                            return ss;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Reached when the connection cannot be built, for example from a malformed
                    // MyConnectionString_02.
                    ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                    Console.WriteLine(ss.SError);
                    return ss;
                }
            }
            catch (System.Exception ex2)
            {
                // Covers frame parse errors, such as fewer than nine fields or no dot in the date,
                // and failures in the timing or gateway checks. Here the message goes through
                // Borra_Char_Esp and is not written to the console.
                string tt_Men = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);
                ss.SError = "@01#EE#" + tt_Men.Trim() + "%";
                return ss;
            }
        }
        //---------------------------------
        public ty_EEntrada IniciaConection_Est_pg(bool ii_MyServerPasarela, String ii_Entrada, 
            System.DateTime rr_Fecha_Temp, System.DateTime rr_Fecha_Ult,
            string ii_MyVersion_Ante, string ii_MyVersion_Act, int ii_MyGBanca,
            ref ty_EReg0201_E rr_EReg0201_E, ref E_Reg9411 rr_Reg9411)
        {
            // This is the PostgreSQL counterpart of the method above, on MyConnectionString_PG_01.
            // It keeps the same frame, decoding, clock and password rules, but has no CNL_DB_03
            // timing check, no gateway status or day-serial checks, and no ".E" handling. Only CUS
            // data is parsed, and its SQL is sent as text.
            String MyError = "";
            System.Data.DataTable k = new System.Data.DataTable(Lee_DTName("DT01"));
            NpgsqlDataAdapter da = new NpgsqlDataAdapter();
            ty_EEntrada ss = Limpia_EEntrada();
            rr_EReg0201_E = Limpia_EReg0201_E();
            var tr = false;
            long nn = 0;
            // tt first holds the trimmed frame and is later reused for SQL text. A null frame
            // throws here, before any try.
            string tt = ii_Entrada.Trim();
            //------------------
            string vv_Data = "";
            try
            {
                String[] aa_Sat;
                // The nine-field layout is the same as in the OleDb method, so a short frame
                // throws into the outermost catch.
                aa_Sat = tt.Split('#');
                string aa_cmd = aa_Sat[0].ToString().ToUpper().Trim();
                string aa_Tipo = aa_Sat[1].ToString().ToUpper().Trim();
                string aa_Serial = aa_Sat[2].ToString().ToUpper().Trim();
                string aa_Usuario = aa_Sat[3].ToString().ToUpper().Trim();
                string aa_Password = aa_Sat[4].ToString().ToUpper().Trim();
                string aa_Fecha_C = aa_Sat[5].ToString().Trim();
                string tt_Compania = aa_Sat[6].ToString().ToUpper().Trim();
                string aa_Estacion = aa_Sat[7].ToString().ToUpper().Trim();
                string aa_Data = aa_Sat[8].ToString().Trim();
                //------------------
                ss.cmd = aa_cmd;
                ss.Tipo = aa_Tipo;
                ss.Serial = aa_Serial;
                ss.Usuario = "";
                ss.Password = "";
                ss.Fecha_C = aa_Fecha_C;
                ss.Compania = tt_Compania;
                ss.Estacion = aa_Estacion;
                ss.Data = aa_Data;
                // The type and data are recorded before any check, so rejected requests still
                // carry them.
                rr_Reg9411.peti_tipo_9411=aa_Tipo;
                rr_Reg9411.peti_contenido_9411 = aa_Data;
                Lib_BELRELOR aa_Lib = new Lib_BELRELOR();
                string vv = "";
                //----------------------------
                if (aa_Tipo == "CUS")
                {
                    string[] aa_SatS;
                    aa_SatS = aa_Data.Split('|');
                    if (aa_SatS.Length != 3)
                    {
                        ss.SError = "@01#CUS#EU: Error En Trama%";
                        return ss;
                    }
                    vv = aa_SatS[0].ToString().ToUpper().Trim();
                    string aa_Ver = aa_SatS[1].ToString().ToUpper().Trim();
                    int tt_ii = aa_Lib.val_qui_I(aa_SatS[2].ToString().Trim());
                    if ((aa_Ver != ii_MyVersion_Ante) && (aa_Ver != ii_MyVersion_Act))
                    {
                        ss.SError = "@01#CUS#Debe Actualizar Este Programa%";
                        return ss;
                    }
                    if (ii_MyServerPasarela == false)
                    {
                        if (tt_ii != ii_MyGBanca)
                        {
                            ss.SError = "@01#CUS#Este Programa No Esta Conf. Para Este Consorcio%";
                            return ss;
                        }
                    }
                }
                //------------------validando contraseñas
                if (aa_Usuario == "")
                {
                    ss.SError = "@01#FE#El Usuario No Puede Estar En Blanco%";
                    return ss;
                }
                if (aa_Password == "")
                {
                    ss.SError = "@01#FE#La Contraseña No Puede Estar En Blanco%";
                    return ss;
                }
                //-----------------
                DateTime vv_Fecha = rr_Fecha_Temp;
                string[] tt_Sat;
                tt_Sat = aa_Fecha_C.Split('.');
                string xx = tt_Sat[0];
                string rr = tt_Sat[1];
                // As in the OleDb method, a date field with no dot throws before this length
                // check.
                if (aa_Fecha_C.Length != 13)
                {
                    ss.SError = "@01#FL#Error En Trama%";
                    return ss;
                }
                //-----------------
                long gg = aa_Lib.Dif_En_Fecha(vv_Fecha, DateTime.Now, "S");
                long dd_Dif = Math.Abs(gg);
                // The same 180 threshold applies, with logging through Inserta_reg00EE. The
                // request continues either way.
                if (dd_Dif > 180)
                {
                    aa_Lib.Cambia_Hora_Local(vv_Fecha);
                    string sdf2 = " Dif. Hora En Seg " + gg.ToString();
                    Inserta_reg00EE(sdf2, "U");
                }
                aa_Usuario = aa_Lib.Decodifica_PWD_P(aa_Usuario, rr);
                aa_Password = aa_Lib.Decodifica_PWD_P(aa_Password, rr);

                string aa_Password_Gen = aa_Lib.Genera_Password_Gen(aa_Password);
                ss.Usuario = aa_Usuario;
                // Unlike the OleDb method, ss.Password stays empty, and only the decoded user is
                // handed back.
                ss.Password = "";
                //------------
                tt = @"select * from LReg0201_E(@compania, @usuario)";
                string vv_MacAddress = "";
                string vv_activa_auto_0201 = "";
                try
                {
                    using (NpgsqlConnection con01 = new NpgsqlConnection(MyConnectionString_PG_01))
                    {
                        try
                        {
                            nn = 0;
                            con01.Open();
                            // As in the OleDb method, only the success path commits. Every early
                            // return leaves the transaction uncommitted when the connection is
                            // disposed.
                            NpgsqlTransaction tran = con01.BeginTransaction();
                            NpgsqlCommand cmd = con01.CreateCommand();
                            cmd.Transaction = tran;
                            try
                            {
                                cmd.CommandText = tt;
                                cmd.Parameters.AddWithValue("compania", MyCompania ?? "");
                                cmd.Parameters.AddWithValue("usuario", aa_Usuario ?? "");
                                da = new NpgsqlDataAdapter();
                                da.SelectCommand = cmd;
                                da.Fill(k);
                                long rr_ii = k.Rows.Count;
                                if (rr_ii <= 0)
                                {
                                    ss.SError = @"@01#DF#Error No Se Encuentra Usuario Definido En El Servidor%";
                                    return ss;
                                }
                                //-------------------
                                for (int yy = 0; yy < rr_ii; yy++)
                                {
                                    rr_EReg0201_E.compania_0201 = k.Rows[yy]["compania_0201"].ToString().Trim();
                                    rr_EReg0201_E.usuario_0201 = k.Rows[yy]["usuario_0201"].ToString().Trim();
                                    rr_EReg0201_E.password_0201 = k.Rows[yy]["password_0201"].ToString().Trim();
                                    rr_EReg0201_E.estacion_0201 = k.Rows[yy]["estacion_0201"].ToString().Trim();
                                    if (aa_Tipo == "CUS")
                                    {
                                        vv_MacAddress = k.Rows[yy]["mac_address_0201"].ToString().Trim().ToUpper();
                                        vv_activa_auto_0201 = k.Rows[yy]["activa_auto_0201"].ToString().Trim().ToUpper();
                                    }
                                    rr_EReg0201_E.vticket_0201 = k.Rows[yy]["vticket_0201"].ToString().Trim();
                                    rr_EReg0201_E.aticket_0201 = k.Rows[yy]["aticket_0201"].ToString().Trim();
                                    rr_EReg0201_E.vpago_servicio_0201 = k.Rows[yy]["vpago_servicio_0201"].ToString().Trim();
                                    rr_EReg0201_E.apago_servicio_0201 = k.Rows[yy]["apago_servicio_0201"].ToString().Trim();
                                    rr_EReg0201_E.vseguro_0201 = k.Rows[yy]["vseguro_0201"].ToString().Trim();
                                    rr_EReg0201_E.varticulo_0201 = k.Rows[yy]["varticulo_0201"].ToString().Trim();
                                    rr_EReg0201_E.aarticulo_0201 = k.Rows[yy]["aarticulo_0201"].ToString().Trim();
                                    rr_EReg0201_E.veefectivo_0201 = k.Rows[yy]["veefectivo_0201"].ToString().Trim();
                                    rr_EReg0201_E.aeefectivo_0201 = k.Rows[yy]["aeefectivo_0201"].ToString().Trim();
                                    rr_EReg0201_E.ufecha_0201 = (DateTime)k.Rows[0]["ufecha_0201"];
                                    rr_EReg0201_E.Data = aa_Data;
                                }
                                //---------------------------
                                try
                                {
                                    // The station's activity row is stamped with now(). If no row
                                    // changed, one is inserted whose three values fill the first
                                    // three columns of reg0201a in declared order. In PostgreSQL a
                                    // failed statement aborts the whole transaction, so an error
                                    // dropped here makes the next command fail into the catch
                                    // below.
                                    tt = " update reg0201a set ufecha_0201a = now() " 
                                        + " where compania_0201a = @compania and "
                                        + " estacion_0201a = @estacion";
                                    cmd.CommandText = tt;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("compania", MyCompania ?? "");
                                    cmd.Parameters.AddWithValue("estacion", rr_EReg0201_E.estacion_0201 ?? "");
                                    nn = cmd.ExecuteNonQuery();
                                    if (nn < 1)
                                    {
                                        tt = " insert into reg0201a values (@compania, @estacion, now() );";
                                        cmd.CommandText = tt;
                                        nn = cmd.ExecuteNonQuery();
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                }

                                // CUS needs a non-empty MAC. When activa_auto_0201 is "X", reg0201
                                // gets the generated password and vv, and activa_auto_0201 is
                                // cleared to ''. Otherwise the MAC and the generated password must
                                // match the row.
                                if (aa_Tipo == "CUS")
                                {
                                    if (vv == "")
                                    {
                                        ss.SError = "@01#CUS#La Trama No Esta Completa (MA)%";
                                        return ss;
                                    }
                                    if (vv_activa_auto_0201 == "X")
                                    {
                                        try
                                        {
                                            tt = @" update reg0201 set password_0201 = @password" +
                                                ", mac_address_0201 = @mac, activa_auto_0201 = ''" +
                                                @" where compania_0201 = @compania" +
                                                " and usuario_0201 = @usuario";
                                            cmd.CommandText = tt;
                                            cmd.Parameters.Clear();
                                            cmd.Parameters.AddWithValue("password", aa_Password_Gen ?? "");
                                            cmd.Parameters.AddWithValue("mac", vv);
                                            cmd.Parameters.AddWithValue("compania", MyCompania ?? "");
                                            cmd.Parameters.AddWithValue("usuario", aa_Usuario ?? "");
                                            nn = cmd.ExecuteNonQuery();
                                        }
                                        catch (System.Exception ex)
                                        {

                                        }

                                    }
                                    else
                                    {
                                        if (vv != vv_MacAddress)
                                        {
                                            ss.SError = "@01#CUS#Llame A La Central, Para Su Acceso %";
                                            return ss;
                                        }
                                        if (rr_EReg0201_E.password_0201 != aa_Password_Gen)
                                        {
                                            ss.SError = "@01#CUS#Clave Incorrecta %";
                                            return ss;
                                        }
                                    }
                                }
                                else if ((rr_EReg0201_E.password_0201 != "") && (rr_EReg0201_E.password_0201 != aa_Password_Gen))
                                {
                                    ss.SError = "@01#" + aa_Tipo + "#Clave Incorrecta %";
                                    return ss;
                                }
                                //---------------
                                if (rr_EReg0201_E.password_0201 == "")
                                {
                                    k = new System.Data.DataTable(Lee_DTName("DT01"));
                                    cmd.CommandText = @"select * from LGlobales_09GN(@compania, @usuario, @password)";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("compania", MyCompania ?? "");
                                    cmd.Parameters.AddWithValue("usuario", aa_Usuario ?? "");
                                    cmd.Parameters.AddWithValue("password", aa_Password ?? "");
                                    da = new NpgsqlDataAdapter();
                                    da.SelectCommand = cmd;
                                    da.Fill(k);
                                    if (k.Rows.Count <= 0)
                                    {
                                        ss.SError = @"@01#DF#Error No Se Encuentra Usuario " + aa_Usuario + @" Definido En El Servidor, 09GN%";
                                        return ss;
                                    }
                                }
                                //---------------------
                                tran.Commit();
                                ss.SError = "@00#Se Ejecuto Correctamente%";
                                Console.WriteLine(ss.SError);
                                return ss;
                            }
                            catch (System.Exception ex)
                            {
                                // Any command, column or cast failure inside the transaction ends
                                // here, written to the console.
                                ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                                Console.WriteLine(ss.SError);
                                return ss;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Reached when Open or BeginTransaction fails.
                            ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                            Console.WriteLine(ss.SError);
                            return ss;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Reached when the Npgsql connection object cannot be created from
                    // MyConnectionString_PG_01.
                    ss.SError = "@01#EE#" + ex.Message.ToString().Trim() + "%";
                    Console.WriteLine(ss.SError);
                    return ss;
                }
            }
            catch (System.Exception ex2)
            {
                // Parse errors from the frame land here. The message is passed through
                // Borra_Char_Esp and is not written to the console.
                string tt_Men = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);
                ss.SError = "@01#EE#" + tt_Men.Trim() + "%";
                return ss;
            }
        }

    }

}
