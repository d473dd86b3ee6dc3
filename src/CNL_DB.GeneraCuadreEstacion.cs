/*
 * Handles station-side database work: a station check-in, poll replies that report a day change,
 * an update code or a pending message in a fixed text format, a search for a local address and
 * port that Lee_Ip_Port_Activa accepts, two long stored procedures run in transactions, and the
 * building of a station balance (ty_EVenta) from many lee_total_* readers. Both poll methods call
 * Graba_Estoy_Dentro first and ignore its result, so a failed check-in never stops the reply. Each
 * method here that opens its own OleDb connection passes MyCompania as the first positional
 * parameter. Most failures become fixed fallback values (false, null, 0 or a "NO" reply) rather
 * than exceptions.
 */
using System;
using System.Data;
using System.Data.OleDb;

// clase
//    Lee_IP_Fijo
//	  Lee_IP_Esp                     
//    Graba_Estoy_Dentro
//    Lee_MSG_Act
//    Lee_MSG_Entre_Consorcio

// CLASE DE LIBRERIA
namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Records that a station has checked in. It runs UERed, and runs IERed when the update
        /// changed no row, with both inside one transaction on MyConnectionString_02. It returns
        /// true only after a commit and false on any failure, including a failed open. The poll
        /// methods below call it and do not read the result.
        /// </summary>
        public bool Graba_Estoy_Dentro(string ii_Estacion)
        {
            string LineaSQL = "";
            long myrows = 0;
            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_02))
                {
                    try
                    {
                        myrows = 0;
                        cn.Open();
                        // The transaction is tied to cmd before any statement runs, so both
                        // procedure calls below belong to the same unit of work.
                        OleDbTransaction transaction = cn.BeginTransaction();
                        OleDbCommand cmd = cn.CreateCommand();
                        cmd.Transaction = transaction;
                        try
                        {
                            // hace primero un UPDATE  y si no existe el registro lo Inserta como nuevo
                            LineaSQL = "EXEC UERed ?, ?";
                            cmd.CommandText = LineaSQL;
                            // OleDb binds "?" placeholders by position, not by name, so the order
                            // Compania then Estacion must match the procedure's argument order;
                            // the "@" names are only labels. A null company or station is sent as
                            // an empty string.
                            cmd.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                            myrows = cmd.ExecuteNonQuery();
                            // A count below 1 means no existing row was updated, so IERed runs
                            // with the same two parameters still attached to cmd. ExecuteNonQuery
                            // gives -1 when the server reports no row count, and that value also
                            // leads to the insert.
                            if (myrows < 1)
                            {
                                LineaSQL = "EXEC IERed ?, ?";
                                cmd.CommandText = LineaSQL;
                                myrows = cmd.ExecuteNonQuery();
                            }
                            // The commit comes only after both statements succeed, so the update
                            // and the fallback insert are kept or undone together.
                            transaction.Commit();
                        }
                        catch (Exception)
                        {
                            // If Rollback itself throws, the enclosing catch still turns it into a
                            // false result.
                            transaction.Rollback();
                            return false;
                        }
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
            return true;
        }

        public string Lee_MSG_Act(string ii_Usuario, string ii_Estacion, System.DateTime ii_Fecha_Servidor,int ii_MyGBanca)
        {
            // The trim runs outside the try, so a null station throws to the caller.
            // Graba_Estoy_Dentro below receives the untrimmed value, while the checks receive the
            // trimmed one.
            string ii_EstacionT = ii_Estacion.ToString().Trim();
            // The checks fill LogTime by ref. If none fills it, it keeps this initial value.
            DateTime LogTime  =  new DateTime(1900, 1, 1); 
    
            string ActCSCCode = ""; 
            string MensajeTekst = ""; 

            // graba que estamos entre ya sea que hay mensajes o actualizacion 
            // normalmente la lectore de estaciones no esta predefinida en el LPC, por eso que se deben de manejar 
            // los UPDATE e INSERT desde condiciones disintas 
            Graba_Estoy_Dentro(ii_Estacion);
    
            // The server time as a 14-digit yyyyMMddHHmmss stamp. It goes into every reply, and
            // the "NO" reply uses it twice because no LogTime applies there.
            string NumeroLocalTekst = ii_Fecha_Servidor.ToString("yyyyMMddHHmmss"); 
            // 0 caso 1 cambio de fecha 
            try
            {
                // Priority 1: a day change answers with kind L and the fixed trailing fields
                // "RL|RL". When this check is true, the update and message checks do not run.
                if (hay_cambio_dia(ii_EstacionT, ii_Fecha_Servidor,ref LogTime))
                {
                    return "@00#LMA#L|" + NumeroLocalTekst + "|" + LogTime.ToString("yyyyMMddHHmmss") + "|" + "RL" + "|" + "RL" + "%";
                }
                else //	caso 2 Actualizadores 
                {
                    // Priority 2: the update check supplies ActCSCCode, which becomes the last
                    // field of a kind A reply.
                    if (hay_que_actualizar_Act(ii_EstacionT, ref LogTime, ref ActCSCCode))
                    {
                        return "@00#LMA#A|" + NumeroLocalTekst + "|" + LogTime.ToString("yyyyMMddHHmmss") + "|" + ActCSCCode + "%";
                    }
                    else //	caso 3 Mensajes 
                    {
                        // Priority 3: the message check supplies both the code and the text. If it
                        // returns true with an empty text, control falls through to the "NO"
                        // reply.
                        if (hay_que_actualizar_MSG(ii_EstacionT, ref LogTime, ref ActCSCCode, ref MensajeTekst))
                        {
                            // manejo especial para el mensaje de Reiniciar Banca 
                            if (MensajeTekst != "")
                            {
	                            // Only code "RB" with text "RIM" in any letter case is rewritten
	                            // to "RIIM"; the same text under another code is sent unchanged.
	                            // Example: code "RB" and text "rim" become "RIIM", and the reply
	                            // is "@00#LMA#M|<now>|<log>|RB|RIIM%".
	                            if (ActCSCCode=="RB" && MensajeTekst.ToUpper()=="RIM")
                                {
	                                MensajeTekst ="RIIM";
                                }

                                // manejo especial para el mensaje de informar que esta estacion no esta activa 
                                ulong imescode = 5123127191864235689 / (ulong)ii_MyGBanca;
                                // The fixed constant divided by ii_MyGBanca gives a per-banca
                                // number, and its decimal digits are compared with the message
                                // text. A ii_MyGBanca of zero throws DivideByZeroException, which
                                // the catch below turns into the "NO" reply.
                                string myimescode = imescode.ToString();
                                // When an "RB" message's text equals that number, the reply
                                // switches to kind B and sends the literal "RIM" as its last field
                                // instead of the text. Every other non-empty message goes out as
                                // kind M with its own text.
                                if (ActCSCCode=="RB" && MensajeTekst==myimescode)
                                {
	                                return "@00#LMA#B|" + NumeroLocalTekst + "|" + LogTime.ToString("yyyyMMddHHmmss") + "|" + ActCSCCode + "|" + "RIM" + "%";
                                }
                                else
                                {
                                    return "@00#LMA#M|" + NumeroLocalTekst + "|" + LogTime.ToString("yyyyMMddHHmmss") + "|" + ActCSCCode + "|" + MensajeTekst + "%";
                                }
                            }
                        }

                    }

                }
	        }
            catch (Exception)
            {
            }

            // Fallback reply of kind NO. It is reached when no check reported true, when a message
            // text was empty, or when an exception was swallowed. The server stamp fills both time
            // fields.
            return "@00#LMA#NO|" +  NumeroLocalTekst + "|" + NumeroLocalTekst + "%";

        }

        public string Lee_MSG_Entre_Consorcio(string ii_Usuario, string ii_Estacion, System.DateTime ii_Fecha_Servidor, int ii_MyGBanca)
        {
            // retorn 
            // fecha_servidor_hoy |  cmd: TCC:AMW|  

            string ii_EstacionT = ii_Estacion.ToString().Trim();
            DateTime LogTime = new DateTime(1900, 1, 1);
            string ActCSCCode = "";
            string MensajeTekst = "";

            // graba que estamos entre ya sea que hay mensajes o actualizacion 
            Graba_Estoy_Dentro(ii_Estacion);

            string NumeroLocalTekst = ii_Fecha_Servidor.ToString("yyyyMMddHHmmss");
            try
            {
                if (hay_que_actualizar_MSG(ii_EstacionT, ref LogTime, ref ActCSCCode, ref MensajeTekst))
                {
                    // A message with any other code, or with an empty text, is not returned and
                    // ends in the fallback below.
                    if (MensajeTekst != "" && ActCSCCode == "ALT")
                    {
                        return NumeroLocalTekst + "|" + LogTime.ToString("yyyyMMddHHmmss") + "|" + ActCSCCode + "|" + MensajeTekst;
                    }
                }

            }
            catch (Exception)
            {
            }

            // Fallback for no message, a non-ALT message or a swallowed exception. The trailing
            // "||" keeps the same four "|" fields with the code and the text empty.
            return NumeroLocalTekst + "|" + NumeroLocalTekst + "||";
        }


        /// <summary>
        /// Finds a local address on which ii_Port is accepted. It resolves this machine's host
        /// name, walks the address list in the order it is returned, and stops at the first
        /// "address:port" string that Lee_Ip_Port_Activa accepts. It returns that string and puts
        /// the bare address in rr_IP. Example: port 9000 with a first accepted address A gives
        /// "A:9000" and rr_IP A.
        /// </summary>
        public string Lee_IP_Esp(int ii_Port, ref string rr_IP)
        {
            // Lee la IP donde la estaci[on debe de conectarse
            // retorna la ip con puerto, puede estar vacio si no lo encuentra

            rr_IP = "";
            System.Net.IPHostEntry IPs;
            string IP = "?";
            string IPPort = "";

            // Busca las Ip de la computadora que esta ejecutando la aplicación.

            IPs = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            // The host lookup is outside any try, so a resolver failure reaches the caller instead
            // of giving "". The list may hold IPv6 as well as IPv4 entries, and both are turned
            // into text with IPAddress.ToString.
            foreach (System.Net.IPAddress IP_loopVariable in IPs.AddressList)
            {
                IP = IP_loopVariable.ToString();
                IPPort = IP + ":" + ii_Port.ToString();
                if (Lee_Ip_Port_Activa(IPPort))
                {
                    rr_IP = IP;
                    return IPPort;
                }

            }          
            // No address was accepted, and rr_IP stays the empty string set at the start.
            return "";
        }

        /// <summary>
        /// Runs the same search as Lee_IP_Esp, limited to the one address ii_IP. It succeeds only
        /// if this machine's address list contains that address and Lee_Ip_Port_Activa accepts it
        /// with ii_Port. Otherwise it returns "" and rr_IP stays "".
        /// </summary>
        public string Lee_IP_Fijo(string ii_IP, int ii_Port, ref string rr_IP)
        {
            // si existe la Ip retorna la IP mas el puerto
            System.Net.IPHostEntry IPs;
            string IP = "?";
            string IPPort = "";

            // Busca las Ip de la computadora que esta ejecutando la aplicación.
            rr_IP = "";
            IPs = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress IP_loopVariable in IPs.AddressList)
            {
                IP = IP_loopVariable.ToString();
                // This is plain string equality with the IPAddress.ToString output, so ii_IP must
                // be written in exactly that form. Surrounding spaces or a different IPv6 notation
                // never match.
                if (IP == ii_IP)
                {
                    IPPort = IP + ":" + ii_Port.ToString();
                    if (Lee_Ip_Port_Activa(IPPort))
                    {
                        rr_IP = IP;
                        return IPPort;
                    }
                }

            }           
            return "";
        }

        /// <summary>
        /// Runs the procedure for the company in one transaction. Returns false when the execution
        /// or rollback path is taken. If the connection cannot even be opened, the error is logged
        /// and the method returns false.
        /// </summary>
        public bool Pasa_9014_9011_T()
        {
            try
            {
                // The connection comes from MyConnectionString_01, not the _02 string used for the
                // station check-in.
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    OleDbTransaction transaction = cn.BeginTransaction();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.Transaction = transaction;
                    try
                    {

                        string LineaSQL = "EXEC Pasa_9014_9011_T ?";
                        long myrows = 0;

                        bool exito = false;

                        cmd.CommandText = LineaSQL;
                        cmd.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                        // CommandTimeout is in seconds, so the procedure may run for up to 1800
                        // seconds (30 minutes) before the command gives up.
                        cmd.CommandTimeout = 1800;
                        try
                        {
                            myrows = cmd.ExecuteNonQuery();
                            exito = true;
                        }
                        catch (Exception Exce)
                        {
                            // If the procedure fails, the work is rolled back and its message is
                            // logged through GrabaFile_Disco with "CA". The log call sits after
                            // the rollback in the same try, so if the rollback throws, nothing is
                            // written.
                            try
                            {
                                transaction.Rollback();
                                new Lib_BELRELOR().GrabaFile_Disco("CA", Exce.Message);
                            }
                            catch (Exception)
                            {
                            }
                            return false;
                        }
                        // The commit is outside the inner try, so a commit failure goes to the
                        // catch below. That catch tries another rollback and logs either the
                        // original message or the rollback's message.
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception Ex)
                    {
                        try
                        {
                            transaction.Rollback();
                            new Lib_BELRELOR().GrabaFile_Disco("CA", Ex.Message);
                        }
                        catch (Exception ExRollback)
                        {
                            new Lib_BELRELOR().GrabaFile_Disco("CA", ExRollback.Message);
                        }
                        return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                new Lib_BELRELOR().GrabaFile_Disco("CA", Ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the company's records for the given day through the procedure. Returns false
        /// when execution fails. If the connection cannot be opened, the error is logged and the
        /// method returns false.
        /// </summary>
        public bool Borra_9014_Consorcio_Ext(DateTime ii_Fecha)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    OleDbTransaction transaction = cn.BeginTransaction();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.Transaction = transaction;
                    try
                    {
                        // The company and the day are passed positionally, in that order, to
                        // BReg_9014_Consorcio_Ext.
                        string LineaSQL = "EXEC BReg_9014_Consorcio_Ext ?, ?";

                        long myrows = 0;

                        bool exito = false;

                        cmd.CommandText = LineaSQL;
                        cmd.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        // In a custom DateTime format, "/" stands for the current culture's date
                        // separator, so the text sent as @Fecha depends on the thread culture.
                        // Under the invariant culture it is a four-digit year, month and day
                        // separated by "/".
                        cmd.Parameters.AddWithValue("@Fecha", ii_Fecha.ToString("yyyy/MM/dd"));
                        // The timeout is 3600 seconds, one hour, twice the limit used by
                        // Pasa_9014_9011_T.
                        cmd.CommandTimeout = 3600;
                        try
                        {
                            myrows = cmd.ExecuteNonQuery();
                            exito = true;
                        }
                        catch (Exception)
                        {
                            // Failures of the procedure, the commit and the rollback are swallowed
                            // here without any log entry.
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception)
                            {
                            }

                            return false;
                        }
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                        return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                new Lib_BELRELOR().GrabaFile_Disco("CA", Ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds a station's balance for a period. It copies commission rates, fills each amount
        /// from a separate reader, and then calls Calcula_Comisiones on the filled record. When
        /// ii_Cuadra_Hasta_Hoy is not empty and the date from lee_fecha_9037_ante is on or after
        /// ii_FechaIni's day, most readers start from that date instead of ii_FechaIni; ii_FechaFin
        /// always ends the range. Any exception makes the method return null, and the partly filled
        /// record is lost.
        /// </summary>
        public ty_EVenta Genera_Cuadre_VentasXEstacion_Det(System.DateTime ii_FechaIni, System.DateTime ii_FechaFin, string ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L, string ii_Cuadra_Hasta_Hoy)
        {
            ty_EVenta rr_Cuadre = new ty_EVenta();
            try
            {
                // This runs inside the try, so a null station makes the method return null rather
                // than throw.
                string myEstacion = ii_Estacion.ToUpper().Trim();
                int myGBanca = ii_GBanca;
                bool LWork_Con_900 = ii_Work_Con_900;
                decimal LFDec = ii_FDec;

                rr_Cuadre.estacion = myEstacion;
                // Paso1: Comisiones 
                ty_EComision MyComission = new ty_EComision();

                // Commission rates are read with "H" as of ii_FechaFin, the end of the period, not
                // its start.
                MyComission = lee_Comisiones("H", myEstacion, ii_FechaFin);
                rr_Cuadre.pre = MyComission.pre;
                rr_Cuadre.pbo = MyComission.pbo;
                rr_Cuadre.ppa = MyComission.ppa;
                rr_Cuadre.icve = MyComission.icve;
                rr_Cuadre.icpa = MyComission.icpa;
                rr_Cuadre.icre = MyComission.icre;
                rr_Cuadre.icbo = MyComission.icbo;
                rr_Cuadre.ptp = MyComission.ptp;
                rr_Cuadre.pel = MyComission.pel;
                rr_Cuadre.pag = MyComission.pag;
                rr_Cuadre.pca = MyComission.pca;
                rr_Cuadre.psg = MyComission.psg;
                rr_Cuadre.ictp = MyComission.ictp;
                rr_Cuadre.icel = MyComission.icel;
                rr_Cuadre.icag = MyComission.icag;
                rr_Cuadre.icca = MyComission.icca;
                rr_Cuadre.icsg = MyComission.icsg;

                DateTime MyFecha = new DateTime(1900, 1, 1); 
                // If lee_fecha_9037_ante does not set MyFecha, it keeps its initial value in the
                // year 1900, which is earlier than any realistic ii_FechaIni, so the test below
                // picks ii_FechaIni.
                lee_fecha_9037_ante(myEstacion, ii_FechaFin, ref MyFecha);

                // Paso2: Ventas
                ty_EVentaDet VendiDet = new ty_EVentaDet();
                // This start-date rule repeats at almost every step. ii_FechaIni is used when
                // ii_Cuadra_Hasta_Hoy is "" or MyFecha falls on an earlier day; otherwise MyFecha
                // is used. Example: with ii_FechaIni on day 10 and MyFecha on day 12 under a
                // non-empty flag, readers start on day 12; with MyFecha on day 8 they start on day
                // 10. Only the Date parts are compared, and a null flag is not "", so then the
                // date test alone decides.
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    VendiDet = lee_total_ticket_vendidoDet_New("", myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec);
                else
                    VendiDet = lee_total_ticket_vendidoDet_New("", myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec);
                    
               
                // The v_, c_ and pc_ fields take the same-named values from ty_EVentaDet one by
                // one. A figure added to that type needs its three lines here and again in
                // Genera_Cuadre_VentasXEstacion_Det_Hoy.
                rr_Cuadre.Cant_Ventas = VendiDet.Cant;
                rr_Cuadre.v_q = VendiDet.q;
                rr_Cuadre.v_p = VendiDet.p;
                rr_Cuadre.v_t = VendiDet.t;
                rr_Cuadre.v_td = VendiDet.td;
                rr_Cuadre.v_p3c = VendiDet.p3c;
                rr_Cuadre.v_p3d = VendiDet.p3d;
                rr_Cuadre.v_p4c = VendiDet.p4c;
                rr_Cuadre.v_p4d = VendiDet.p4d;
                rr_Cuadre.v_cd = VendiDet.cd;
                rr_Cuadre.v_pd = VendiDet.pd;
                rr_Cuadre.v_l4 = VendiDet.l4;
                rr_Cuadre.v_l5 = VendiDet.l5;
                rr_Cuadre.v_l6 = VendiDet.l6;
                rr_Cuadre.v_l7 = VendiDet.l7;
                rr_Cuadre.v_l8 = VendiDet.l8;
                rr_Cuadre.v_s6 = VendiDet.s6;
                rr_Cuadre.v_cc = VendiDet.cc;
                rr_Cuadre.v_jp = VendiDet.jp;
                rr_Cuadre.v_qe = VendiDet.qe;
                rr_Cuadre.v_pe = VendiDet.pe;
                rr_Cuadre.v_pde = VendiDet.pde;
                rr_Cuadre.v_te = VendiDet.te;
                rr_Cuadre.v_tde = VendiDet.tde;
                rr_Cuadre.v_be = VendiDet.be;
                rr_Cuadre.v_se = VendiDet.se;
                rr_Cuadre.v_bm = VendiDet.bm;
                rr_Cuadre.v_bc = VendiDet.bc;
                rr_Cuadre.v_bi = VendiDet.bi;
                rr_Cuadre.v_qr = VendiDet.qr;
                rr_Cuadre.v_sp = VendiDet.sp;
                rr_Cuadre.v_p1 = VendiDet.p1;
                rr_Cuadre.v_p2 = VendiDet.p2;
                rr_Cuadre.v_p3 = VendiDet.p3;
                rr_Cuadre.v_dc = VendiDet.dc;

                rr_Cuadre.c_q = VendiDet.c_q;
                rr_Cuadre.c_p = VendiDet.c_p;
                rr_Cuadre.c_t = VendiDet.c_t;
                rr_Cuadre.c_td = VendiDet.c_td;
                rr_Cuadre.c_p3c = VendiDet.c_p3c;
                rr_Cuadre.c_p3d = VendiDet.c_p3d;
                rr_Cuadre.c_p4c = VendiDet.c_p4c;
                rr_Cuadre.c_p4d = VendiDet.c_p4d;
                rr_Cuadre.c_cd = VendiDet.c_cd;
                rr_Cuadre.c_pd = VendiDet.c_pd;
                rr_Cuadre.c_l4 = VendiDet.c_l4;
                rr_Cuadre.c_l5 = VendiDet.c_l5;
                rr_Cuadre.c_l6 = VendiDet.c_l6;
                rr_Cuadre.c_l7 = VendiDet.c_l7;
                rr_Cuadre.c_l8 = VendiDet.c_l8;
                rr_Cuadre.c_s6 = VendiDet.c_s6;
                rr_Cuadre.c_cc = VendiDet.c_cc;
                rr_Cuadre.c_jp = VendiDet.c_jp;
                rr_Cuadre.c_qe = VendiDet.c_qe;
                rr_Cuadre.c_pe = VendiDet.c_pe;
                rr_Cuadre.c_pde = VendiDet.c_pde;
                rr_Cuadre.c_te = VendiDet.c_te;
                rr_Cuadre.c_tde = VendiDet.c_tde;
                rr_Cuadre.c_be = VendiDet.c_be;
                rr_Cuadre.c_se = VendiDet.c_se;
                rr_Cuadre.c_bm = VendiDet.c_bm;
                rr_Cuadre.c_bc = VendiDet.c_bc;
                rr_Cuadre.c_bi = VendiDet.c_bi;
                rr_Cuadre.c_qr = VendiDet.c_qr;
                rr_Cuadre.c_sp = VendiDet.c_sp;
                rr_Cuadre.c_p1 = VendiDet.c_p1;
                rr_Cuadre.c_p2 = VendiDet.c_p2;
                rr_Cuadre.c_p3 = VendiDet.c_p3;
                rr_Cuadre.c_dc = VendiDet.c_dc;

                rr_Cuadre.pc_q = VendiDet.pc_q;
                rr_Cuadre.pc_p = VendiDet.pc_p;
                rr_Cuadre.pc_t = VendiDet.pc_t;
                rr_Cuadre.pc_td = VendiDet.pc_td;
                rr_Cuadre.pc_p3c = VendiDet.pc_p3c;
                rr_Cuadre.pc_p3d = VendiDet.pc_p3d;
                rr_Cuadre.pc_p4c = VendiDet.pc_p4c;
                rr_Cuadre.pc_p4d = VendiDet.pc_p4d;
                rr_Cuadre.pc_cd = VendiDet.pc_cd;
                rr_Cuadre.pc_pd = VendiDet.pc_pd;
                rr_Cuadre.pc_l4 = VendiDet.pc_l4;
                rr_Cuadre.pc_l5 = VendiDet.pc_l5;
                rr_Cuadre.pc_l6 = VendiDet.pc_l6;
                rr_Cuadre.pc_l7 = VendiDet.pc_l7;
                rr_Cuadre.pc_l8 = VendiDet.pc_l8;
                rr_Cuadre.pc_s6 = VendiDet.pc_s6;
                rr_Cuadre.pc_cc = VendiDet.pc_cc;
                rr_Cuadre.pc_jp = VendiDet.pc_jp;
                rr_Cuadre.pc_qe = VendiDet.pc_qe;
                rr_Cuadre.pc_pe = VendiDet.pc_pe;
                rr_Cuadre.pc_pde = VendiDet.pc_pde;
                rr_Cuadre.pc_te = VendiDet.pc_te;
                rr_Cuadre.pc_tde = VendiDet.pc_tde;
                rr_Cuadre.pc_be = VendiDet.pc_be;
                rr_Cuadre.pc_se = VendiDet.pc_se;
                rr_Cuadre.pc_bm = VendiDet.pc_bm;
                rr_Cuadre.pc_bc = VendiDet.pc_bc;
                rr_Cuadre.pc_bi = VendiDet.pc_bi;
                rr_Cuadre.pc_qr = VendiDet.pc_qr;
                rr_Cuadre.pc_sp = VendiDet.pc_sp;
                rr_Cuadre.pc_p1 = VendiDet.pc_p1;
                rr_Cuadre.pc_p2 = VendiDet.pc_p2;
                rr_Cuadre.pc_p3 = VendiDet.pc_p3;
                rr_Cuadre.pc_dc = VendiDet.pc_dc;

                // These lines replace ppa, icpa and icve, which step 1 set from the commission
                // rates, so the sales-detail figures take their place. Comision_Pago must be set
                // here, before step 3, because step 3 receives it by ref.
                rr_Cuadre.ppa = VendiDet.porce_de_pago;
                rr_Cuadre.Comision_Pago = VendiDet.comi_pago;
                rr_Cuadre.icpa = VendiDet.imp_comi_pago;
                rr_Cuadre.icve = VendiDet.imp_comi_venta;

                //'Paso3: Pago
                ty_ETicket_G[] _Ticket_G_1 = new ty_ETicket_G[0];
                // The payment reader writes the count, the amount, Comision_Pago and
                // ImpSobreComiPago straight into rr_Cuadre's fields by ref.
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    lee_total_ticket_pagado_periodo_Local(myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Pago, ref rr_Cuadre.Pago, ref rr_Cuadre.Comision_Pago, ref rr_Cuadre.ImpSobreComiPago);
                else
                    lee_total_ticket_pagado_periodo_Local(myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Pago, ref rr_Cuadre.Pago, ref rr_Cuadre.Comision_Pago, ref rr_Cuadre.ImpSobreComiPago);

                //'Paso4: Egreso
                if (myGBanca == 18)
                {
                    // For banca 18, expenses use type "TO" over the full ii_FechaIni to
                    // ii_FechaFin range, without the start-date rule. Other bancas use "TG" with
                    // that rule.
                    rr_Cuadre.Ajuste_Gasto = lee_total_gastos(myEstacion, ii_FechaIni, ii_FechaFin, "TO");
                }
                else
                {
                    if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                        rr_Cuadre.Ajuste_Gasto = lee_total_gastos(myEstacion, ii_FechaIni, ii_FechaFin, "TG");
                    else
                        rr_Cuadre.Ajuste_Gasto = lee_total_gastos(myEstacion, MyFecha, ii_FechaFin, "TG");
                }

                //'Paso5: RL
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Retiro_Anticipado = lee_total_gastos(myEstacion, ii_FechaIni, ii_FechaFin, "REA");
                else
                    rr_Cuadre.Retiro_Anticipado = lee_total_gastos(myEstacion, MyFecha, ii_FechaFin, "REA");
                //'Paso6 : Ingreso
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Ajuste_Ingreso = lee_total_ingreso_sin_RecargaTel("DSRE", myEstacion, ii_FechaIni, ii_FechaFin);
                else
                    rr_Cuadre.Ajuste_Ingreso = lee_total_ingreso_sin_RecargaTel("DSRE", myEstacion, MyFecha, ii_FechaFin);

                //'Paso7: Depósitos Bancos
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.DepositoBanco = lee_total_DepositoBanco(myEstacion, ii_FechaIni, ii_FechaFin, "DEP");
                else
                    rr_Cuadre.DepositoBanco = lee_total_DepositoBanco(myEstacion, MyFecha, ii_FechaFin, "DEP");

                //'Paso8: Lo Pagado del Depósito
                ty_ETicket_G[] _PagoDeposi_2 = new ty_ETicket_G[0];
                long myCant_PagoDeposi = 0;
                if (myGBanca == 18)
                {
                    // For banca 18, deposit payments are read with an empty first argument over
                    // the full range. Other bancas read them with "LM" under the start-date rule.
                    rr_Cuadre.PagoDeposi = lee_total_ticket_pagado_deposi("", myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_2, ref rr_Cuadre.Cant_PagoDeposi);
                }
                else
                {
                    if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                        rr_Cuadre.PagoDeposi = lee_total_ticket_pagado_deposi("LM", myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_2, ref rr_Cuadre.Cant_PagoDeposi);
                    else
                        rr_Cuadre.PagoDeposi = lee_total_ticket_pagado_deposi("LM", myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_2, ref rr_Cuadre.Cant_PagoDeposi);
                   
                }

                ty_ETicket_G[] _PagoDeposi_3 = new ty_ETicket_G[0];
                long myCant_PagoDepOtro = 0;
                decimal myPago_deposito_otro = 0;
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                { 
                    // A second read with "OM" collects other deposit payments into local totals,
                    // which are merged below.
                    myPago_deposito_otro = lee_total_ticket_pagado_deposi("OM", myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_3, ref myCant_PagoDepOtro);
                } else
                { 
                    myPago_deposito_otro = lee_total_ticket_pagado_deposi("OM", myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_3, ref myCant_PagoDepOtro);
                }

                // The "OM" amount is added to PagoDeposi and subtracted from Ajuste_Gasto, and its
                // count is added to Cant_PagoDeposi. Example: PagoDeposi 100, Ajuste_Gasto 50 and
                // an "OM" total of 30 give PagoDeposi 130 and Ajuste_Gasto 20. This happens for
                // every banca, including 18.
                rr_Cuadre.PagoDeposi = rr_Cuadre.PagoDeposi + myPago_deposito_otro;
                rr_Cuadre.Ajuste_Gasto = rr_Cuadre.Ajuste_Gasto - myPago_deposito_otro;
                rr_Cuadre.Cant_PagoDeposi = rr_Cuadre.Cant_PagoDeposi + myCant_PagoDepOtro;                

                // Paso9 : Depositado
                ty_ETicket_G[] _DeposiTicket_4 = new ty_ETicket_G[0];

                // Deposited tickets are read with "r", and the reader fills Cant_Deposi by ref.
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.DeposiTicket = lee_total_ticket_depositado(myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _DeposiTicket_4, ref rr_Cuadre.Cant_Deposi);
                else 
                    rr_Cuadre.DeposiTicket = lee_total_ticket_depositado(myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, "r", ref _DeposiTicket_4, ref rr_Cuadre.Cant_Deposi);

                //'Paso10: Anulacion
                ty_ETicket_G[] _TAnula_5 = new ty_ETicket_G[0];
                long myCant_Anula = 0;
                // Cancellations reuse the sales-total reader with "N", and the count goes into
                // Cant_Anula by ref.
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Anulacion = lee_total_ticket_vendido("N", myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Anula);
                else
                    rr_Cuadre.Anulacion = lee_total_ticket_vendido("N", myEstacion, MyFecha, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Anula);
                //'Paso11 : Recarga
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Recarga = lee_total_recarga(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_Recarga);
                else
                    rr_Cuadre.Recarga = lee_total_recarga(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_Recarga);

                //'Paso12 : Boleto
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Boleto = lee_total_boleta(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_Boleto);
                else
                    rr_Cuadre.Boleto = lee_total_boleta(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_Boleto);

                //'Paso13 : Telepost
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Tel_ps = lee_total_tel_pos(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_tel_ps);
                else
                    rr_Cuadre.Tel_ps = lee_total_tel_pos(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_tel_ps);

                //'Paso14 : Electricidad
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Electricidad = lee_total_electricidad(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_electricidad);
                else
                    rr_Cuadre.Electricidad = lee_total_electricidad(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_electricidad);


                //'Paso15 : Agua
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Agua = lee_total_agua(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_agua);
                else
                    rr_Cuadre.Agua = lee_total_agua(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_agua);

                //'Paso16 : Cable TV
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Cable = lee_total_cable(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_cable);
                else
                    rr_Cuadre.Cable = lee_total_cable(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_cable);


                //'Paso17 : Seguro
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Seguro = lee_total_seguro(myEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_seguro);
                else
                    rr_Cuadre.Seguro = lee_total_seguro(myEstacion, MyFecha, ii_FechaFin, ref rr_Cuadre.Cant_seguro);


                //'Paso18 : Premio
                if (ii_Cuadra_Hasta_Hoy == "" || MyFecha.Date < ii_FechaIni.Date)
                    rr_Cuadre.Valor_Gano = lee_total_ticket_gano(myEstacion, ii_FechaIni, ii_FechaFin, myGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Gano);
                else
                {
                    // When the start-date rule picks MyFecha, winnings come from
                    // lee_total_ticket_ganadores_Esp, which takes only the station. No dates are
                    // passed on this path, and Cant_Gano is not updated.
                    rr_Cuadre.Valor_Gano = lee_total_ticket_ganadores_Esp(myEstacion);
                }

                //    'Inserta los nuevos datos y ajustes
                Calcula_Comisiones(ref rr_Cuadre);

            }
            catch (Exception)
            {
                // An exception from any reader or from Calcula_Comisiones ends here, so callers
                // must handle a null result.
                return null;
            }
            return rr_Cuadre;

        }

        /// <summary>
        /// Same-day variant of the balance. It uses the fixed ii_FechaIni to ii_FechaFin range with
        /// no start-date rule, passes "H" to the sales reader, and builds expenses differently. It
        /// copies only seven commission rates and does not replace ppa with the sales detail.
        /// Retiro_Anticipado, Tel_ps, Electricidad, Agua and Cable are not filled here. At the end,
        /// deposit payments are folded into Pago.
        /// </summary>
        public ty_EVenta Genera_Cuadre_VentasXEstacion_Det_Hoy(System.DateTime ii_FechaIni, System.DateTime ii_FechaFin, string ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec,decimal ii_FDec_L)
        {
            ty_EVenta rr_Cuadre = new ty_EVenta();
            try
            {           
                // The station is uppercased and trimmed inside the try, so a null value makes the
                // method return null.
                string LEstacion = ii_Estacion.ToUpper().Trim();
            int LGBanca =ii_GBanca;
            bool LWork_Con_900 = ii_Work_Con_900;
            decimal LFDec = ii_FDec;

            rr_Cuadre.estacion = LEstacion;

                //' Paso1: Comisiones 
                ty_EComision MyComission = new ty_EComision();
                
                MyComission = lee_Comisiones("H", LEstacion, ii_FechaFin);
                rr_Cuadre.pre = MyComission.pre;          
                rr_Cuadre.pbo = MyComission.pbo;
                rr_Cuadre.ppa = MyComission.ppa;
                rr_Cuadre.icve = MyComission.icve;      
                rr_Cuadre.icpa = MyComission.icpa;
                rr_Cuadre.icre = MyComission.icre;
                rr_Cuadre.icbo = MyComission.icbo;

                //' Paso2: Ventas
                ty_EVentaDet VendiDet = new ty_EVentaDet();
                
                // The "H" argument differs from the empty one in the period version. The v_, c_
                // and pc_ copies that follow mirror that version one by one.
                VendiDet = lee_total_ticket_vendidoDet_New("H", LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec);
                rr_Cuadre.Cant_Ventas = VendiDet.Cant;
                rr_Cuadre.v_q = VendiDet.q;         
                rr_Cuadre.v_p = VendiDet.p;
                rr_Cuadre.v_t = VendiDet.t;
                rr_Cuadre.v_td = VendiDet.td;
                rr_Cuadre.v_p3c = VendiDet.p3c;
                rr_Cuadre.v_p3d = VendiDet.p3d;
                rr_Cuadre.v_p4c = VendiDet.p4c;
                rr_Cuadre.v_p4d = VendiDet.p4d;
                rr_Cuadre.v_cd = VendiDet.cd;   
                rr_Cuadre.v_pd = VendiDet.pd;  
                rr_Cuadre.v_l4 = VendiDet.l4;
                rr_Cuadre.v_l5 = VendiDet.l5;
                rr_Cuadre.v_l6 = VendiDet.l6;   
                rr_Cuadre.v_l7 = VendiDet.l7;
                rr_Cuadre.v_l8 = VendiDet.l8;   
                rr_Cuadre.v_s6 = VendiDet.s6;
                rr_Cuadre.v_cc = VendiDet.cc;
                rr_Cuadre.v_jp = VendiDet.jp;
                rr_Cuadre.v_qe = VendiDet.qe;
                rr_Cuadre.v_pe = VendiDet.pe;
                rr_Cuadre.v_pde = VendiDet.pde;
                rr_Cuadre.v_te = VendiDet.te;
                rr_Cuadre.v_tde = VendiDet.tde;
                rr_Cuadre.v_be = VendiDet.be;
                rr_Cuadre.v_se = VendiDet.se;
                rr_Cuadre.v_bm = VendiDet.bm;
                rr_Cuadre.v_bc = VendiDet.bc;
                rr_Cuadre.v_bi = VendiDet.bi;
                rr_Cuadre.v_qr = VendiDet.qr;
                rr_Cuadre.v_sp = VendiDet.sp;
                rr_Cuadre.v_p1 = VendiDet.p1;
                rr_Cuadre.v_p2 = VendiDet.p2;
                rr_Cuadre.v_p3 = VendiDet.p3;
                rr_Cuadre.v_dc = VendiDet.dc;

                rr_Cuadre.c_q = VendiDet.c_q;
                rr_Cuadre.c_p = VendiDet.c_p;
                rr_Cuadre.c_t = VendiDet.c_t;
                rr_Cuadre.c_td = VendiDet.c_td;
                rr_Cuadre.c_p3c = VendiDet.c_p3c;
                rr_Cuadre.c_p3d = VendiDet.c_p3d;
                rr_Cuadre.c_p4c = VendiDet.c_p4c;
                rr_Cuadre.c_p4d = VendiDet.c_p4d;
                rr_Cuadre.c_cd = VendiDet.c_cd;
                rr_Cuadre.c_pd = VendiDet.c_pd;
                rr_Cuadre.c_l4 = VendiDet.c_l4;
                rr_Cuadre.c_l5 = VendiDet.c_l5;
                rr_Cuadre.c_l6 = VendiDet.c_l6;
                rr_Cuadre.c_l7 = VendiDet.c_l7;
                rr_Cuadre.c_l8 = VendiDet.c_l8;
                rr_Cuadre.c_s6 = VendiDet.c_s6;
                rr_Cuadre.c_cc = VendiDet.c_cc;
                rr_Cuadre.c_jp = VendiDet.c_jp;
                rr_Cuadre.c_qe = VendiDet.c_qe;
                rr_Cuadre.c_pe = VendiDet.c_pe;
                rr_Cuadre.c_pde = VendiDet.c_pde;
                rr_Cuadre.c_te = VendiDet.c_te;
                rr_Cuadre.c_tde = VendiDet.c_tde;
                rr_Cuadre.c_be = VendiDet.c_be;
                rr_Cuadre.c_se = VendiDet.c_se;
                rr_Cuadre.c_bm = VendiDet.c_bm;
                rr_Cuadre.c_bc = VendiDet.c_bc;
                rr_Cuadre.c_bi = VendiDet.c_bi;
                rr_Cuadre.c_qr = VendiDet.c_qr;
                rr_Cuadre.c_sp = VendiDet.c_sp;
                rr_Cuadre.c_p1 = VendiDet.c_p1;
                rr_Cuadre.c_p2 = VendiDet.c_p2;
                rr_Cuadre.c_p3 = VendiDet.c_p3;
                rr_Cuadre.c_dc = VendiDet.c_dc;
         
                rr_Cuadre.pc_q = VendiDet.pc_q;         
                rr_Cuadre.pc_p = VendiDet.pc_p;
                rr_Cuadre.pc_t = VendiDet.pc_t;
                rr_Cuadre.pc_td = VendiDet.pc_td;
                rr_Cuadre.pc_p3c = VendiDet.pc_p3c;
                rr_Cuadre.pc_p3d = VendiDet.pc_p3d;
                rr_Cuadre.pc_p4c = VendiDet.pc_p4c;
                rr_Cuadre.pc_p4d = VendiDet.pc_p4d;
                rr_Cuadre.pc_cd = VendiDet.pc_cd;   
                rr_Cuadre.pc_pd = VendiDet.pc_pd;  
                rr_Cuadre.pc_l4 = VendiDet.pc_l4;
                rr_Cuadre.pc_l5 = VendiDet.pc_l5;
                rr_Cuadre.pc_l6 = VendiDet.pc_l6;   
                rr_Cuadre.pc_l7 = VendiDet.pc_l7;
                rr_Cuadre.pc_l8 = VendiDet.pc_l8;   
                rr_Cuadre.pc_s6 = VendiDet.pc_s6;
                rr_Cuadre.pc_cc = VendiDet.pc_cc;
                rr_Cuadre.pc_jp = VendiDet.pc_jp;
                rr_Cuadre.pc_qe = VendiDet.pc_qe;
                rr_Cuadre.pc_pe = VendiDet.pc_pe;
                rr_Cuadre.pc_pde = VendiDet.pc_pde;
                rr_Cuadre.pc_te = VendiDet.pc_te;
                rr_Cuadre.pc_tde = VendiDet.pc_tde;
                rr_Cuadre.pc_be = VendiDet.pc_be;
                rr_Cuadre.pc_se = VendiDet.pc_se;
                rr_Cuadre.pc_bm = VendiDet.pc_bm;
                rr_Cuadre.pc_bc = VendiDet.pc_bc;
                rr_Cuadre.pc_bi = VendiDet.pc_bi;
                rr_Cuadre.pc_qr = VendiDet.pc_qr;
                rr_Cuadre.pc_sp = VendiDet.pc_sp;
                rr_Cuadre.pc_p1 = VendiDet.pc_p1;
                rr_Cuadre.pc_p2 = VendiDet.pc_p2;
                rr_Cuadre.pc_p3 = VendiDet.pc_p3;
                rr_Cuadre.pc_dc = VendiDet.pc_dc;
                    
                //'Paso3: Pago
                ty_ETicket_G[] _Ticket_G_1 = new ty_ETicket_G[0];
                // Payments come from lee_total_ticket_pagado_periodo with "" and "r". It returns
                // the amount and fills Cant_Pago by ref.
                rr_Cuadre.Pago = lee_total_ticket_pagado_periodo("", LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, "r", ref _Ticket_G_1, ref rr_Cuadre.Cant_Pago);

                //'Paso4: Egreso
                if (LGBanca == 18)
                {
                    rr_Cuadre.Ajuste_Gasto = lee_total_gastos(LEstacion, ii_FechaIni, ii_FechaFin, "TO");
                }
                else
                {
                    // Other bancas use expense type "OG" here, not the "TG" used in the period
                    // version.
                    rr_Cuadre.Ajuste_Gasto = lee_total_gastos(LEstacion, ii_FechaIni, ii_FechaFin, "OG");
                }


                //'Paso4bis: Paga de lotería
                decimal myTotalPagadoLoteria;
                myTotalPagadoLoteria = new decimal();
                myTotalPagadoLoteria = lee_total_gastos(LEstacion, ii_FechaIni, ii_FechaFin, "PL");
                // Lottery payments of type "PL" are added only when positive and the banca is not
                // 18. Example: "OG" 40, "PL" 25 and "OB" promotions 10 give Ajuste_Gasto 75; for
                // banca 18 it stays at the "TO" total.
                if (myTotalPagadoLoteria > decimal.Zero && LGBanca != 18)
                    rr_Cuadre.Ajuste_Gasto += myTotalPagadoLoteria;

                //'Paso4bis2: Pago de Promociones
                decimal myTotalPagadoPromo;
                myTotalPagadoPromo = new decimal();
                long Cant_promo;
                Cant_promo = 0;
                // Promotion payments are read with "OB". Their count goes into the local
                // Cant_promo and never reaches rr_Cuadre.
                myTotalPagadoPromo = lee_total_ticket_pagado_periodo_CD("OB", LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, ref Cant_promo);
                if (myTotalPagadoPromo > decimal.Zero && LGBanca != 18)
                    rr_Cuadre.Ajuste_Gasto += myTotalPagadoPromo;

                //'Paso6 : Ingreso
                rr_Cuadre.Ajuste_Ingreso = lee_total_ingreso_sin_RecargaTel("DSR", LEstacion, ii_FechaIni, ii_FechaFin);

                //'Paso7: Depósitos Bancos
                rr_Cuadre.DepositoBanco = lee_total_DepositoBanco(LEstacion, ii_FechaIni, ii_FechaFin, "DEP");

                //'Paso8: Lo Pagado del Depósito
                ty_ETicket_G[] _PagoDeposi_2 = new ty_ETicket_G[0];
                long Cant_PagoDeposi = 0;
                rr_Cuadre.PagoDeposi = lee_total_ticket_pagado_deposi("", LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, "r", ref _PagoDeposi_2, ref rr_Cuadre.Cant_PagoDeposi);

                //'Paso9 : Depositado
                ty_ETicket_G[] _DeposiTicket_3 = new ty_ETicket_G[0];

                rr_Cuadre.DeposiTicket = lee_total_ticket_depositado(LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, "r", ref _DeposiTicket_3, ref rr_Cuadre.Cant_Deposi);

                //'Paso10: Anulacion
                ty_ETicket_G[] _TAnula_4 = new ty_ETicket_G[0];

                long myCant_Anula = 0;
                // Cancellations use lee_total_ticket_vendido_hoy instead of
                // lee_total_ticket_vendido.
                rr_Cuadre.Anulacion = lee_total_ticket_vendido_hoy("N", LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Anula);
               
                //'Paso11 : Recarga
                rr_Cuadre.Recarga = lee_total_recarga(LEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_Recarga);

                //'Paso16 : Seguro
                rr_Cuadre.Seguro = lee_total_seguro(LEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_seguro);

                //'Paso12 : Boleta
                rr_Cuadre.Boleto = lee_total_boleta(LEstacion, ii_FechaIni, ii_FechaFin, ref rr_Cuadre.Cant_Boleto);

                //'Paso17 : Premio
                rr_Cuadre.Valor_Gano = lee_total_ticket_gano(LEstacion, ii_FechaIni, ii_FechaFin, LGBanca, LWork_Con_900, LFDec, ref rr_Cuadre.Cant_Gano);


                // Pago ends as ticket payments plus deposit payments, while PagoDeposi keeps its
                // own value. Example: Pago 500 and PagoDeposi 120 leave Pago 620 and PagoDeposi
                // 120. This line must stay after step 8.
                rr_Cuadre.Pago = rr_Cuadre.Pago + rr_Cuadre.PagoDeposi;

                //' Inserta los nuevos datos y ajustes
                Calcula_Comisiones(ref rr_Cuadre);
     
            }
            catch (Exception)
            {
                return null;
            }
            return rr_Cuadre;
        }

        /// <summary>
        /// Counts the rows a check procedure returns for one day: ii_tipo 1 selects L9038aT1 and
        /// any other value selects L9038bT1. It returns the row count of the filled table. No rows,
        /// a failed open and a failed query all give 0, so the caller cannot tell them apart.
        /// </summary>
        public long Existe_Cuadre_DS(DateTime ii_Fecha_Fin, int ii_tipo)
        {
            string LineaSQL =  ""; ;

            if (ii_tipo == 1)
                LineaSQL = "EXEC L9038aT1 ?, ?";
            else
                LineaSQL = "EXEC L9038bT1 ?, ?";

            // The result table gets its name from Lee_DTName("DT01").
            DataTable dtQ = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = LineaSQL;
                    cmd.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                    // The same culture-dependent "yyyy/MM/dd" text as in Borra_9014_Consorcio_Ext
                    // is sent as @Fecha.
                    cmd.Parameters.AddWithValue("@Fecha", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    // Fill opens no transaction; it loads the procedure's result rows into dtQ,
                    // and dtQ.Rows.Count gives the value returned.
                    da.Fill(dtQ);
                
                    long myrow = dtQ.Rows.Count;
                    return myrow;

                }

            }
            catch (Exception)
            {
            }
            return 0;
        
        }
    }

}
