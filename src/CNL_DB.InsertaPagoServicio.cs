/*
 * Supports a point-of-sale service with three kinds of code: lookups over cached configuration
 * lists, message and entry/exit records written through stored procedures, and the service-payment
 * flow in Inserta_Pago_Servicio_V03. The lookups return the first matching row, or a default, null
 * or the original value, and swallow errors, so callers check the result instead of catching. Each
 * database method opens its own connection; the OLE DB writers bind arguments by position through
 * Agrega_Parametro. Most replies are frames shaped "@code#tag#text%", where "@00" means success
 * and "@01" or "@28" a refusal. The payment flow runs provider remapping and lookup, sequence,
 * balance, daily-limit and audit checks, a committed header insert, the provider request and then
 * a second committed detail insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Npgsql;
using System.Net.Sockets;
using System.Net;

using TELVADEX;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns the first row whose consorcio_a_01GN equals the trimmed code. Only Trim is
        /// applied, so the match is case-sensitive. No match, a null code or list, or any other
        /// error gives a fresh default instance and never null, so callers judge "not found" by the
        /// row's fields.
        /// </summary>
        public ty_EGlobales_01GN Busca_EGlobales_01GN(string ii_Consorcio, List<ty_EGlobales_01GN> ii_LEGlobales_01GN)
        {
            try
            {
                ii_Consorcio = ii_Consorcio.ToString().Trim();

                foreach (ty_EGlobales_01GN RPtr in ii_LEGlobales_01GN)
                {
                    if (RPtr.consorcio_a_01GN == ii_Consorcio)
                        return RPtr;
                }
            }
            catch (Exception ii_e)
            {

            }

            return new ty_EGlobales_01GN();
        }

        /// <summary>
        /// Same lookup keyed by station. The input is upper-cased and trimmed, so estacion_a_01GN
        /// must be stored upper-case to match. Returns a default instance on no match or on error.
        /// </summary>
        public ty_EGlobales_01GN Busca_EGlobales_01GNxEst(string ii_Estacion, List<ty_EGlobales_01GN> ii_LEGlobales_01GN)
        {
            try
            {
                ii_Estacion = ii_Estacion.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_01GN RPtr in ii_LEGlobales_01GN)
                {
                    if (RPtr.estacion_a_01GN == ii_Estacion)
                        return RPtr;
                }
            }
            catch (Exception ii_e)
            {

            }

            return new ty_EGlobales_01GN();
        }

        /// <summary>
        /// Maps the pair (consorcio_e, consorcio_l) to consorcio_s_19GN. Both inputs are
        /// upper-cased and trimmed and must equal the stored fields exactly. Returns "" when no row
        /// matches or an input is null, so an empty result means no mapping.
        /// </summary>
        public string Busca_EGlobales_19GN(string ii_Consorcio_e, string ii_Consorcio_l, List<ty_EGlobales_19GN> ii_LEGlobales_19GN)
        {
            try
            {
                ii_Consorcio_e = ii_Consorcio_e.ToString().ToUpper().Trim();
                ii_Consorcio_l = ii_Consorcio_l.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_19GN RPtr in ii_LEGlobales_19GN)
                {
                    if (RPtr.consorcio_e_19GN == ii_Consorcio_e && RPtr.consorcio_l_19GN == ii_Consorcio_l)
                    {
                        return RPtr.consorcio_s_19GN;
                    }
                }
            }
            catch (Exception ii_e)
            {

            }

            return "";
        }


        /// <summary>
        /// Finds the 02GN row whose inicio_serial_02GN equals the upper-cased, trimmed prefix.
        /// Otherwise it returns a default instance.
        /// </summary>
        public ty_EGlobales_02GN Busca_EGlobales_02GN(string ii_InicioSerial, List<ty_EGlobales_02GN> ii_LEGlobales_02GN)
        {
            try
            {
                ii_InicioSerial = ii_InicioSerial.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_02GN RPtr in ii_LEGlobales_02GN)
                {
                    if (RPtr.inicio_serial_02GN == ii_InicioSerial)
                    {
                        return RPtr;
                    }
                }
               
            }
            catch (Exception ii_e)
            {

            }

            return new ty_EGlobales_02GN();
        }
        /// <summary>
        /// Two-step lookup: a 07GN row is picked by grupo_lot_07GN, then its jugada_07GN is matched
        /// against E_Sorteo.codigo. If a matching group row has no draw with that code, the scan
        /// goes on to later rows of the same group, so the first group row that resolves to a draw
        /// wins. Returns a new E_Sorteo when nothing resolves.
        /// </summary>
        public E_Sorteo Busca_EGlobales_07GN(string ii_GrupoLot, List<ty_EGlobales_07GN> ii_LEGlobales_07GN, List<E_Sorteo> ii_LESorteo)
        {
            try
            {
                ii_GrupoLot = ii_GrupoLot.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_07GN RPtr in ii_LEGlobales_07GN)
                {
                    if (RPtr.grupo_lot_07GN == ii_GrupoLot)
                    {
                        foreach (E_Sorteo REPtr in ii_LESorteo)
                        {
                            if (REPtr.codigo == RPtr.jugada_07GN)
                                return REPtr;
                        }
                    }
                }
            }
            catch (Exception ii_e)
            {

            }

            return new E_Sorteo();
        }

        /// <summary>
        /// Adjusts draw times against the server clock and hands back a rebuilt list. Entries are
        /// edited in an array copy and the list is rebuilt from it, so the changes reach the caller
        /// whether E_Sorteo is a class or a struct.
        /// </summary>
        public void Acomoda_Sorteo(DateTime ii_fecha_server, ref List<E_Sorteo> rr_LESorteo)
        {
            E_Sorteo[] QArray01 = rr_LESorteo.ToArray();

            try
            {
                for(int fila = 0; fila < QArray01.Length; fila++)
                {
                    // A time of 000000 means fechasorteo carries only a date, so the clock time
                    // comes from the horasorteo text. Example: a date plus horasorteo "14:30"
                    // parses to 14:30:00 on that date, and horasorteo becomes "143000".
                    if(QArray01[fila].fechasorteo.ToString("HHmmss") == "000000")
                    {
                        // A horasorteo that does not parse leaves both fields as they were. The
                        // entry keeps its midnight time and still goes through the comparison
                        // below.
                        try
                        {
                            QArray01[fila].fechasorteo = DateTime.Parse(QArray01[fila].fechasorteo.ToString("yyyy/MM/dd") + " " + QArray01[fila].horasorteo);
                            QArray01[fila].horasorteo = QArray01[fila].fechasorteo.ToString("HHmmss");
                        }
                        catch (Exception ii_e)
                        {
                        }
                    }

                    // Any draw earlier than ii_fecha_server is overwritten with one fixed constant
                    // timestamp, so every past draw ends up with the same value.
                    if (QArray01[fila].fechasorteo < ii_fecha_server)
                        QArray01[fila].fechasorteo = new DateTime(2018, 8, 5, 15, 30, 0);
                        
                }
            }
            catch(Exception ii_e)
            {

            }

            // The caller's list reference is replaced, not edited in place. If E_Sorteo is a
            // struct, other references to the old list do not see the changes.
            rr_LESorteo = QArray01.ToList();

        }

        /********************************************Metodos Para Pago Servicio*******************************************************/
        public ty_EProveedor Busca_EProveedor_Ori(List<ty_EProveedor> ii_LEProveedor, string ii_Proveedor)
        {
            // Looks up a provider by exact, case-sensitive match on proveedor_9224a. A null list
            // or no match gives null, which Inserta_Pago_Servicio_V03 reports as an unavailable
            // provider.
            if (ii_LEProveedor == null) return null;

            foreach (ty_EProveedor RPtr in ii_LEProveedor)
            {
                if (RPtr.proveedor_9224a == ii_Proveedor)
                {
                    return RPtr;
                }
            }

            return null;
        }

        /// <summary>
        /// Remaps a provider code per station. Lee_Prov_Est gives the station's provider service,
        /// and the first 9224c row with that service, the same original code and a non-empty
        /// replacement supplies the code to use. Every other path returns the trimmed original.
        /// </summary>
        public string Busca_EProveedor_Adi(List<ty_EReg9224c> ii_LEReg9224c, string ii_Estacion, string ii_Proveedor_Ori)
        {
            ii_Estacion = ii_Estacion.Trim();
            ii_Proveedor_Ori = ii_Proveedor_Ori.Trim();

            // An empty list, station or code skips the database read in Lee_Prov_Est.
            if (ii_LEReg9224c == null || ii_LEReg9224c.Count == 0 || ii_Estacion == "" || ii_Proveedor_Ori == "")
                return ii_Proveedor_Ori;

            string QProv_Est = Lee_Prov_Est(ii_Estacion);

            // A station with no provider service keeps the original code.
            if (QProv_Est == "")
                return ii_Proveedor_Ori;

            foreach (ty_EReg9224c RPtr in ii_LEReg9224c)
            {
                // Example: service "MIDAS", original "A1" and a row (MIDAS, A1, B7) give "B7". A
                // row (MIDAS, A1, "") is passed over and the scan continues.
                if (RPtr.prov_servicio_9224c == QProv_Est && RPtr.proveedor_o_9224c == ii_Proveedor_Ori && RPtr.proveedor_c_9224c != "")
                {
                    return RPtr.proveedor_c_9224c;
                }
            }

            return ii_Proveedor_Ori;
        }

        /// <summary>
        /// Swaps in the provider set for an event type. The first 9229d row whose tipo_evento_9229d
        /// equals ii_TipoEvento supplies proveedor_9229d, even if that value is empty. An empty
        /// event type, a null or empty list, or no match returns ii_Proveedor_Ori.
        /// </summary>
        public string Busca_Tipo_Sus(List<ty_EReg9229d> ii_LReg9229d, string ii_TipoEvento, string ii_Proveedor_Ori)
        {
            if (ii_TipoEvento == "" || ii_LReg9229d == null || ii_LReg9229d.Count < 1)
                return ii_Proveedor_Ori;

            foreach (ty_EReg9229d RPtr in ii_LReg9229d)
            {
                if (RPtr.tipo_evento_9229d == ii_TipoEvento)
                    return RPtr.proveedor_9229d;

            }

            return ii_Proveedor_Ori;
        }

        /// <summary>
        /// Returns the 9229a row for the provider. A null list or no match gives a fresh default
        /// instance, so the result is never null.
        /// </summary>
        public ty_EReg9229a Busca_Ereg9229a(List<ty_EReg9229a> ii_LReg9229a, string ii_Proveedor)
        {
            if (ii_LReg9229a == null)
                return new ty_EReg9229a();

            foreach (ty_EReg9229a RPtr in ii_LReg9229a)
            {
                if (RPtr.proveedor_9229a == ii_Proveedor)
                    return RPtr;

            }

            return new ty_EReg9229a();
        }

        /// <summary>
        /// Sends one ASCII request over a new TCP connection and returns the reply with "_3_"
        /// appended. On any failure it returns "" and puts the cleaned exception text in
        /// rr_error_Esp. rr_error_Esp is cleared first, so a successful call never carries an old
        /// message.
        /// </summary>
        public string Ejecuta_CMD_Pasarela(IPAddress ii_ip, int ii_port, string ii_Trama, int ii_tiempo_max, ref string rr_error_Esp)
        {
            rr_error_Esp = "";

            try {

                using (TcpClient CRPtr01 = new TcpClient()) {

                    // ii_tiempo_max is in seconds and ReceiveTimeout takes milliseconds, so 30
                    // becomes 30000. Zero leaves reads with no timeout.
                    CRPtr01.ReceiveTimeout = ii_tiempo_max * 1000;

                    try {
                        CRPtr01.Connect(ii_ip, ii_port);

                        System.Net.Sockets.NetworkStream WStreamCRPtr01 = CRPtr01.GetStream();

                        if (WStreamCRPtr01.CanWrite == true && WStreamCRPtr01.CanRead == true)
                        {

                            Byte[] QData = System.Text.Encoding.ASCII.GetBytes(ii_Trama);
                            
                            WStreamCRPtr01.Write(QData, 0, QData.Length);

                            Byte[] bytes = new Byte[CRPtr01.ReceiveBufferSize];

                            // Only one Read is made, so the reply is whatever that call delivers,
                            // up to ReceiveBufferSize bytes. The rest of the buffer stays zero.
                            WStreamCRPtr01.Read(bytes, 0, CRPtr01.ReceiveBufferSize);

                            // The whole buffer is decoded, so the trailing zero bytes become NUL
                            // characters. Removing them leaves only the received text.
                            String QRespuesta = System.Text.Encoding.ASCII.GetString(bytes).Replace(Convert.ToChar(0).ToString(), "");

                            // Appended after the reply text, so a reply ending in "%" ends in
                            // "%_3_", the tail that Inserta_Pago_Servicio_V03 strips from its
                            // ticket data.
                            QRespuesta = QRespuesta + "_3_";

                            return QRespuesta.ToString().Trim();
                        }
                        
                        // Reached only when the stream cannot both read and write. The method then
                        // returns "" with rr_error_Esp still empty.
                        CRPtr01.Close();

                    }
                    catch (Exception ii_e) {
                        // Connection and I/O errors land here, a receive timeout included. The
                        // message is cleaned with Borra_Char_Esp and the method falls through to
                        // return "".
                        rr_error_Esp = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(ii_e.Message).Trim();
                    }
                    
                }
            }
            catch (Exception ii_e) {
                rr_error_Esp = new Lib_BELRELOR().Borra_Char_Esp(ii_e.Message).Trim();
            }

            return "";
        }

        public string Inserta_Mensaje(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            DateTime WFecha_Act = ii_Fecha;
            bool WCorrecto = false;
            bool WCorrecto01 = false;


            string WUsuario = ii_EEntrada.Usuario;
            string WEstacion = ii_EEntrada.Estacion;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WData = ii_EEntrada.Data.ToString().Trim();
            string WComando = "";


            string[] data_split = WData.Split(new char[] { '|' });

            int WTotalRegistros = data_split.Length;

            // Example: "MSG|ABC|<date>|HOLA_MUNDO" gives four fields. A message that contains '|'
            // gives more than four and is refused.
            if (WTotalRegistros != 4)
            {
                WSalida = "@01#IMSG#" + "La Trama No Esta Completa" + "%";

                return WSalida;
            }

            string WAccion = data_split[00].ToString().ToUpper().Trim();
            string WSecuencia = data_split[01].ToString().ToUpper().Trim();

            DateTime QFechaToken;
            QFechaToken = new DateTime();

            // The date arrives in the Android form read by Busca_Fecha_DeString_Android. It is
            // stored as "yyyy/MM/dd HH:mm:ss" text, the same form Lee_MSG_ETF queries with.
            if (new Lib_BELRELOR().Busca_Fecha_DeString_Android(data_split[02], ref QFechaToken) == false)
            {
                WSalida = "@01#MSG#" + "Problema Al Traducir Fecha Act" + "%";
                return WSalida;
            }

            string WFechaToken = QFechaToken.ToString("yyyy/MM/dd HH:mm:ss");
            string WMensaje = data_split[03].ToString().ToUpper().Trim();

            // Underscores stand for spaces in the frame, so "hola_mundo" is saved as "HOLA MUNDO"
            // after upper-casing.
            WMensaje = WMensaje.Replace('_', ' ');

            WCorrecto = false;

            try
            {
                using (OleDbConnection WConex = new OleDbConnection(MyConnectionString_01))
                {
                    WConex.Open();

                    OleDbTransaction WTransaction = WConex.BeginTransaction();

                    OleDbCommand WComando_sql = WConex.CreateCommand();

                    WComando_sql.Transaction = WTransaction;

                    try
                    {
                        // The six ? markers take compania, estacion, secuencia, fecha, mensaje and
                        // usuario in that order, with 'P' and '' as fixed literals between them.
                        // The Agrega_Parametro calls below must keep this order.
                        WComando = " I9215 ?,?,?,?,'P',?,'',?";

                        WFilasAfectadas = 0;

                        WCorrecto01 = false;

                        WComando_sql.CommandText = WComando;
                        Agrega_Parametro(WComando_sql, MyCompania);
                        Agrega_Parametro(WComando_sql, WEstacion);
                        Agrega_Parametro(WComando_sql, WSecuencia);
                        Agrega_Parametro(WComando_sql, WFechaToken);
                        Agrega_Parametro(WComando_sql, WMensaje);
                        Agrega_Parametro(WComando_sql, WUsuario);
                        try
                        {
                            WFilasAfectadas = WComando_sql.ExecuteNonQuery();
                            WCorrecto01 = true;
                        }
                        catch (Exception oper)
                        {
                            try {
                            // A failed insert rolls back and returns at once, so no commit follows
                            // a failed statement.
                            WTransaction.Rollback();
                            }
                            catch (Exception ii_e)
                            {

                            }

                            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar El Mensaje" + "%";

                            return WSalida;
                        }

                        WTransaction.Commit();

                        WSalida = "@00#MSG#" + "Grabo el Mensaje" + "%";

                        return WSalida;

                    }
                    catch (Exception oper)
                    {
                        // Reached only if Commit or building the reply throws. After the rollback
                        // the method falls through to the generic "@01" reply at the end.
                        try { WTransaction.Rollback(); }
                        catch (Exception ii_e)
                        {

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                // A failure in Open or BeginTransaction replies with the cleaned exception message
                // inside an "@01#MSG#" frame.
                WSalida = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(Err.Message);
                WSalida = "@01#MSG#" + WSalida.Trim() + "%";

                return WSalida;
            }

            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar Mensaje" + "%";

            return WSalida;
        }
        public string Chequea_Mensaje(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            DateTime WFecha_Act = ii_Fecha;
            bool WCorrecto = false;


            string WUsuario = ii_EEntrada.Usuario;
            string WEstacion = ii_EEntrada.Estacion;

            string WSalida = "";

            string WData = ii_EEntrada.Data.ToString().Trim();


            string[] data_split = WData.Split(new char[] { '|' });

            int WTotalRegistros = data_split.Length;

            if (WTotalRegistros != 3)
            {
                WSalida = "@01#IMSG#" + "La Trama No Esta Completa" + "%";

                return WSalida;
            }

            string WAccion = data_split[00].ToString().ToUpper().Trim();
            // The second field is kept as upper-cased text and passed to Lee_MSG_ETF as the
            // message type, whatever its variable name says.
            string WFechaToken = data_split[01].ToString().ToUpper().Trim();

            DateTime QFechaToken;
            QFechaToken = new DateTime();

            if (new Lib_BELRELOR().Busca_Fecha_DeString_Android(data_split[02], ref QFechaToken) == false)
            {
                WSalida = "@01#MSG#" + "Problema Al Traducir Fecha Act" + "%";
                return WSalida;
            }

            string QFechaToken_STR = QFechaToken.ToString("yyyy/MM/dd HH:mm:ss");

            WCorrecto = Lee_MSG_ETF(WEstacion, WFechaToken, QFechaToken);

            if (!WCorrecto)
            {
                WSalida = "@01#MSG#" + "Este Mensaje No Existe" + "%";

                return WSalida;
            }

            WSalida = "@00#MSG#" + "Grabo el Mensaje" + "%";

            return WSalida;
        } 

        /// <summary>
        /// True when the station already has the message of this type (the second field of the
        /// MSG frame, stored by I9215 as tipo_msg_9215) at that date, as written by
        /// Inserta_Mensaje. No row and any error both give false.
        /// </summary>
        public bool Lee_MSG_ETF(string ii_Estacion, string ii_Tipo, DateTime ii_Fecha)
        {
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection WConex = new OleDbConnection(MyConnectionString_01))
                {
                    WConex.Open();
                    OleDbCommand WComando_sql = WConex.CreateCommand();
                    // The four ? markers bind by position, so the AddWithValue order is the
                    // argument order. The parameter names are only labels, and null arguments go
                    // in as "".
                    WComando_sql.CommandText = "exec LMSG_ETF ?,?,?,?";
                    WComando_sql.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    WComando_sql.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    WComando_sql.Parameters.AddWithValue("@tipo_msg", ii_Tipo ?? "");
                    // Same text form as the date that Inserta_Mensaje stores.
                    WComando_sql.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = WComando_sql;
                    da.Fill(DT);
                    if (DT.Rows.Count <= 0) return false;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        public string Inserta_reg00EE(string ii_MSG, string ii_Tipo)
        {
            bool WCorrecto = false;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WComando="";
            string QMSG = ii_MSG.ToString().ToUpper().Trim();
            string QTipo = ii_Tipo.ToString().ToUpper().Trim();

            try
            {
                using (OleDbConnection WConex = new OleDbConnection(MyConnectionString_01))
                {
                    WConex.Open();

                    OleDbTransaction WTransaction = WConex.BeginTransaction();

                    OleDbCommand WComando_sql = WConex.CreateCommand();

                    WComando_sql.Transaction = WTransaction;

                    try
                    {
                        
                            WComando = " I00EE ?,?,?";

                            WFilasAfectadas = 0;

                            WCorrecto = false;

                            WComando_sql.CommandText = WComando;
                            Agrega_Parametro(WComando_sql, MyCompania);
                            Agrega_Parametro(WComando_sql, QMSG);
                            Agrega_Parametro(WComando_sql, ii_Tipo);
                            try
                            {
                                WFilasAfectadas = WComando_sql.ExecuteNonQuery();

                            }
                            catch (Exception oper)
                            {
                                try { WTransaction.Rollback(); }catch(Exception ii_e)
                                {

                                }

                            WSalida = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(oper.Message);

                            return WSalida;
                            }

                        WTransaction.Commit();

                        return "";
                    }
                    catch (Exception oper)
                    {
                        try { WTransaction.Rollback(); }
                        catch (Exception ii_e)
                        {

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                WSalida = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(Err.Message);

                return WSalida;
            }

            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar Mensaje" + "%";

            return WSalida;
        }

        /// <summary>
        /// PostgreSQL version of Inserta_reg00EE. It calls the I00EE function through Npgsql with
        /// named parameters, so binding follows the names, not the order. Returns "" after commit
        /// and the cleaned exception text on failure.
        /// </summary>
        public string Inserta_reg00EE_Esp(string ii_MSG, string ii_Tipo)
        {
            bool WCorrecto = false;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WComando = "";
            string QMSG = ii_MSG.ToString().ToUpper().Trim();
            string QTipo = ii_Tipo.ToString().ToUpper().Trim();

            try
            {
                using (NpgsqlConnection WConex = new NpgsqlConnection(MyConnectionString_PG_01))
                {
                    WConex.Open();

                    NpgsqlTransaction WTransaction = WConex.BeginTransaction();

                    NpgsqlCommand WComando_sql = WConex.CreateCommand();

                    WComando_sql.Transaction = WTransaction;

                    try
                    {

                        // The function runs through a SELECT, and ExecuteNonQuery discards any
                        // rows it returns.
                        WComando = " select * from I00EE( @compania, @msg, @tipo)";

                        WFilasAfectadas = 0;

                        WCorrecto = false;

                        WComando_sql.CommandText = WComando;
                        WComando_sql.Parameters.AddWithValue("compania", MyCompania ?? "");
                        WComando_sql.Parameters.AddWithValue("msg", QMSG);
                        WComando_sql.Parameters.AddWithValue("tipo", ii_Tipo);
                        try
                        {
                            WFilasAfectadas = WComando_sql.ExecuteNonQuery();

                        }
                        catch (Exception oper)
                        {
                            try
                            {
                                WTransaction.Rollback();
                            }
                            catch (Exception ii_e)
                            {

                            }

                            WSalida = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(oper.Message);

                            return WSalida;
                        }

                        WTransaction.Commit();

                        return "";
                    }
                    catch (Exception oper)
                    {
                        try { WTransaction.Rollback(); }
                        catch (Exception ii_e)
                        {

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                WSalida = new Lib_BELRELOR().Borra_Char_Esp(Err.Message);

                return WSalida;
            }

            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar Mensaje" + "%";

            return WSalida;
        }

        public string Inserta_FEntSal(ty_EEntrada ii_EEntrada, string ii_Estacion)
        {
            bool WCorrecto = false;
            bool WCorrecto01 = false;

            string WUsuario = ii_EEntrada.Usuario;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WData = ii_EEntrada.Data.ToString().Trim();
            string WComando = "";


            string[] data_split = WData.Split(new char[] { '|' });

            int WTotalRegistros = data_split.Length;

            if (WTotalRegistros != 1)
            {
                WSalida = "@01#IMSG#" + "La Trama No Esta Completa" + "%";

                return WSalida;
            }

            string WFecha = data_split[00].ToString().ToUpper().Trim();

            WCorrecto = false;

            try
            {
                using (OleDbConnection WConex = new OleDbConnection(MyConnectionString_01))
                {
                    WConex.Open();

                    OleDbTransaction WTransaction = WConex.BeginTransaction();

                    OleDbCommand WComando_sql = WConex.CreateCommand();

                    WComando_sql.Transaction = WTransaction;

                    try
                    {
                        // Bound in this order: company, station, user, date.
                        WComando = " IEntSal ?,?,?,?";

                        WFilasAfectadas = 0;

                        WCorrecto01 = false;

                        WComando_sql.CommandText = WComando;
                        Agrega_Parametro(WComando_sql, MyCompania);
                        Agrega_Parametro(WComando_sql, ii_Estacion);
                        Agrega_Parametro(WComando_sql, WUsuario);
                        Agrega_Parametro(WComando_sql, WFecha);
                        try
                        {
                            WFilasAfectadas = WComando_sql.ExecuteNonQuery();
                            WCorrecto01 = true;
                        }
                        catch (Exception oper)
                        {
                            try
                            {
                                WTransaction.Rollback();
                            }
                            catch (Exception ii_e)
                            {

                            }

                            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar Fecha Ent-Sal" + "%";
                            return WSalida;
                        }

                        WTransaction.Commit();

                        WSalida = "@00#MSG#" + "Grabo Fecha Ent-Sal" + "%";
                        return WSalida;

                    }
                    catch (Exception oper)
                    {
                        try { WTransaction.Rollback(); }
                        catch (Exception ii_e)
                        {

                        }
                    }
                }
            }
            catch (Exception Err)
            {
                WSalida = new Lib_BELRELOR().Borra_Char_Esp(Err.Message);
                WSalida = "@01#MSG#" + WSalida.Trim() + "%";

                return WSalida;
            }

            WSalida = "@01#MSG#" + "Tiene Problema Al Grabar Fecha Ent-Sal" + "%";
            return WSalida;
        }
        public string Lee_Ult_Fecha_ES_Estacion(ty_EEntrada ii_EEntrada, string ii_Estacion)
        {
            bool WCorrecto = false;
            bool WCorrecto01 = false;

            string WUsuario = ii_EEntrada.Usuario;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WData = ii_EEntrada.Data.ToString().Trim();
            string WComando = "";


            string[] data_split = WData.Split(new char[] { '|' });

            int WTotalRegistros = data_split.Length;

            string WFecha_Act = "";
            string WEntrada_Salida = "";

            DataTable QMisDatos = new DataTable(Lee_DTName("DT01"));

            if (WTotalRegistros != 1)
            {
                WSalida = "@01#IMSG#" + "La Trama No Esta Completa" + "%";

                return WSalida;
            }
            WCorrecto = false;

            try
            {
                using (OleDbConnection Wconex = new OleDbConnection(MyConnectionString_01))
                {
                    Wconex.Open();

                    WComando = " Ult_Fec_ES ?,?";

                    OleDbCommand MiComando = Wconex.CreateCommand();
                    MiComando.CommandText = WComando;
                    Agrega_Parametro(MiComando, MyCompania.ToString());
                    Agrega_Parametro(MiComando, ii_Estacion.ToString());


                    OleDbDataAdapter MiAdaptador = new OleDbDataAdapter();
                    MiAdaptador.SelectCommand = MiComando;

                    MiAdaptador.Fill(QMisDatos);

                    long QFilas = QMisDatos.Rows.Count;


                    // No row gives null rather than a frame, so callers must check for null before
                    // reading the reply.
                    if (QFilas <= 0L)
                    {
                        return null;
                    }

                    // Only the first row is read, so the procedure's row order decides which
                    // record counts as the latest.
                    int fila = 0;

                    WFecha_Act = QMisDatos.Rows[fila]["fecha_9209"].ToString().ToUpper().Trim();
                    WEntrada_Salida = QMisDatos.Rows[fila]["entrada_salida_9209"].ToString().ToUpper().Trim();

                    // An open entry ("E") means another machine is already signed in on this
                    // station, so the request is refused. Any other marker returns the stored
                    // date.
                    if(WEntrada_Salida.ToString().Trim().ToUpper() == "E")
                    {
                        WSalida = "@01#VED#" + "OTRO MAQUINA ENTRO CON LA ESTACION :" + ii_Estacion.ToString() + "%";
                        return WSalida;
                    }
                    
                    WSalida = "@00#VED#" + WFecha_Act + "%" ;
                    
                    return WSalida;
                }
            }

            catch (Exception Err)
            {
                WSalida = new Lib_BELRELOR().Borra_Char_Esp(Err.Message);
                WSalida = "@01#MSG#" + WSalida.Trim() + "%";

                return WSalida;
            }
        }
        /// <summary>
        /// Runs one service payment from start to finish. The Data frame and every business check
        /// come before any write. The ticket header and the station's sequence are committed in a
        /// first transaction; then the provider is called, and the detail row is committed in a
        /// second transaction on the same connection whatever the provider answered. Because the
        /// header commits before the provider call, a missing or failed reply still leaves a saved
        /// header.
        /// </summary>
        public string Inserta_Pago_Servicio_V03(
                DateTime ii_Fecha_Server, 
                ty_EEntrada ii_EEntrada, 
                List<ty_EProveedor> ii_LEProveedor, 
                List<ty_EReg9229a> ii_LETipoEvento, 
                List<ty_EReg9224c> ii_LEReg9224c, 
                E_Conf ii_EConf_PS,
                List<ty_EProveedor> ii_LProveedor_PS,
                List<ty_EServicio> ii_LServicio_PS,
                E_reg9500a[] ii_reg9500a_PS,
                E_Token ii_EToken_MIDAS,
                E_Token ii_EToken_LN,
                ty_EGlobales_17GN ii_EGlobales_17GN,
                List<ty_EReg9229d> ii_LReg9229d,
                int ii_TimeOut)
        {
            Lib_BELRELOR LIB = new Lib_BELRELOR();

            DateTime WFecha_Act = ii_Fecha_Server;
            string WDateToken = WFecha_Act.ToString("yyyy/MM/dd HH:mm:ss");
            bool WCorrecto = false;
            bool WCorrecto01 = false;

            string WUsuario = ii_EEntrada.Usuario;
            string WEstacion = ii_EEntrada.Estacion;

            string WSalida = "";
            Int64 WFilasAfectadas = 0;

            string WData = ii_EEntrada.Data.ToString().Trim();
            string WComando = "";
            decimal QMonto;
            decimal Q_Balance;

            QMonto = 0;
            Q_Balance = 0;

            E_VGlobales QVGlobales = LLena_EVGlobales();

            string[] data_split = WData.Split(new char[] { '|' });

            int WTotalRegistros = data_split.Length;

            // Data must split on '|' into exactly six fields: phone, provider code, reference,
            // amount, game type and client.
            if (WTotalRegistros != 6)
            {
                WSalida = "@01#PS#" + "La Trama No Esta Completa" + "%";

                return WSalida;
            }

            string WCelular = data_split[00].ToString().ToUpper().Trim();
            string WCodProv = data_split[01].ToString().ToUpper().Trim();
            string WReferencia = data_split[02].ToString().ToUpper().Trim();
            string WMonto = data_split[03].ToString().ToUpper().Trim();
            string WTipoJuego = data_split[04].ToString().ToUpper().Trim();
            string WCliente = data_split[5].ToString().ToUpper().Trim();

            string WSecuencia = "";
            string WCMD09011 = "";

            // The provider field may carry "code&sequence&command", and only an exact three-part
            // split is used. "P1&S9&PQP" gives code "P1", sequence "S9" and command "PQP"; "P1&S9"
            // keeps the whole text as the code.
            string[] QCod_Prov = WCodProv.Split(new char[] { '&' });

            if(QCod_Prov.Length == 3)
            {
                WCodProv = QCod_Prov[0].ToString().ToUpper().Trim();
                WSecuencia = QCod_Prov[1].ToString().ToUpper().Trim();
                WCMD09011 = QCod_Prov[2].ToString().ToUpper().Trim();
            }

            // WMonto keeps the original text, which goes to the provider and to the client charge.
            // QMonto is the parsed value used for the checks and the stored rows. A zero or
            // negative amount is refused.
            QMonto = new Lib_BELRELOR().val_qui_D(WMonto);

            if (QMonto <= 0)
            {
                WSalida = "@01#PS#" + "El Monto De La Transaccion Debe Ser Mayor Que Cero" + "%";

                return WSalida;
            }

            // Station remapping comes first, so the remapped code is the one that must exist in
            // ii_LEProveedor and the one stored and sent.
            WCodProv = Busca_EProveedor_Adi(ii_LEReg9224c, WEstacion, WCodProv);

            ty_EProveedor RProv = Busca_EProveedor_Ori(ii_LEProveedor, WCodProv);

            if (RProv == null)
            {
                WSalida = "@01#PS#" + "Este Proveedor No Esta Disponible" + WCodProv + "%";

                return WSalida;
            }

            // The phone text goes through Busca_Parte with the provider's cant_dig_serial_9224a
            // before it is stored or sent.
            WCelular = new TELVADEX.Lib_BELRELOR().Busca_Parte(WCelular, RProv.cant_dig_serial_9224a);

            Int64 QCorrelativoTicket;
            string QMSG;

            QCorrelativoTicket = 0;
            QMSG = "";

            // Lee_Sec_Est_E fills in the last correlative used by this station's provider sequence
            // and QMSG, which is stored with the ticket. A false result means the sequence is not
            // defined for the station.
            WCorrecto01 = Lee_Sec_Est_E(WEstacion, RProv.secuencia_9224a, ref QCorrelativoTicket, ref QMSG);

            if (!WCorrecto01)
            {
                WSalida = "@01#PS#" + "La Secuencia " + RProv.secuencia_9224a + " No Esta Definida En Esta Estacion " + "%";

                return WSalida;
            }

            decimal QBalance;
            QBalance = 0;

            WCliente = WCliente.ToUpper().Trim();

            // An empty client or "CG" skips both the balance check and the later charge. Example:
            // balance 50 and amount 80 reply "@28#IT#... 50 %". A non-empty message from
            // Lee_Cliente_P is returned as is.
            if(WCliente != "" && WCliente != "CG")
            {
                string QMsg = Lee_Cliente_P(WCliente, ref QBalance);
                if (QMsg != "")
                    return QMsg;

                // Chequeo
                if (QBalance < QMonto)
                    return "@28#IT#" + "El Balance De Este Cliente Solo Es De " + QBalance.ToString() + " %";
            }


            WCorrecto = false;
            string WTipo_Doc = "";

            // Only the first character of the provider's document type picks the station work
            // record and its maximum. An empty type is passed as "".
            WTipo_Doc = RProv.tipo_doc_9224a.Trim();

            if (WTipo_Doc.Length > 0) WTipo_Doc = WTipo_Doc.Substring(0, 1);

            ty_EEstacion QEstacion = Lee_Estacion_Work(WEstacion, WTipo_Doc);

            // A null station record means the station is inactive for this document type.
            if (QEstacion == null)
            {
                WSalida = "@01#PS#" + "Esta Estacion Esta Inactiva" + "%";
                return WSalida;
            }

            decimal QValor_Max;
            decimal QVenta_0;
            QValor_Max = lee_Valor_Max(QEstacion, WTipo_Doc);
            QVenta_0 = QEstacion.TVenta_0;

            // Daily limit: sales so far plus this amount must not exceed the maximum. Example:
            // TVenta_0 9,500, amount 700 and maximum 10,000 exceed it by 200, shown as "200". A
            // sum exactly equal to the maximum is allowed.
            if ((QVenta_0 + QMonto) > QValor_Max)
            {
                decimal WExc = (QVenta_0 + QMonto) - QValor_Max;
                WSalida = "@01#PS#" + "En Esta Estacion, Con Esta Transaccion, Excede La Venta Del Dia En: " + WExc.ToString("####,###,##0") + "%";

                return WSalida;
            }
            
            
            // The payment is refused when the last audit timestamp is more than 60 × 10 = 600
            // units away from the server time, counted as Dif_En_Fecha counts them for "S". The
            // gap is taken as an absolute value, so it counts in either direction.
            DateTime QFechaLimite = Lee_Aud_UFecha();
            Int64 Diferencia01 = LIB.Dif_En_Fecha(QFechaLimite, ii_Fecha_Server, "S");

            Int64 QTiempo_Max = Math.Abs(Diferencia01);
            Int64 QTiempo_MaxMax = 10;

            if (QTiempo_Max > (60 * QTiempo_MaxMax))
            {
                WSalida = "@01#PS#" + "La Auditoria No Esta Trabajando " + "%";
                return WSalida;
            }

            try
            {
                using (OleDbConnection WConex = new OleDbConnection(MyConnectionString_01))
                {
                    WConex.Open();

                    OleDbTransaction WTransaction = WConex.BeginTransaction();

                    OleDbCommand WComando_sql = WConex.CreateCommand();

                    WComando_sql.Transaction = WTransaction;

                    // Zero or negative keeps the provider's default command timeout.
                    if (ii_TimeOut > 0)
                        WComando_sql.CommandTimeout = ii_TimeOut;

                    string QSerial = "";
                    string QCampos;


                    try
                    {
                        // IR9223 takes eleven positional values between the fixed literals:
                        // company, station, sequence, serial, date, QMSG, provider code,
                        // reference, amount, phone and user. This matches the Agrega_Parametro
                        // calls in the loop.
                        WComando = " IR9223 ?,?,?,?,?,?,'',?,?,?,?,'','','','1900/01/01','','',?";

                        WComando_sql.CommandText = WComando;

                        // Serial loop: each pass takes the next correlative and pads it to twelve
                        // digits, so 41 becomes "000000000042" after the increment. Parameters are
                        // cleared on each pass because Agrega_Parametro names them by the current
                        // count.
                        do
                        {
                            WFilasAfectadas = 0;
                            WCorrecto01 = false;
                            QCorrelativoTicket++;
                            QSerial = QCorrelativoTicket.ToString("000000000000");

                            WComando_sql.Parameters.Clear();
                            Agrega_Parametro(WComando_sql, MyCompania);
                            Agrega_Parametro(WComando_sql, WEstacion);
                            Agrega_Parametro(WComando_sql, RProv.secuencia_9224a);
                            Agrega_Parametro(WComando_sql, QSerial);
                            Agrega_Parametro(WComando_sql, WDateToken);
                            Agrega_Parametro(WComando_sql, QMSG);
                            Agrega_Parametro(WComando_sql, WCodProv);
                            Agrega_Parametro(WComando_sql, WReferencia);
                            Agrega_Parametro(WComando_sql, QMonto);
                            Agrega_Parametro(WComando_sql, WCelular);
                            Agrega_Parametro(WComando_sql, ii_EEntrada.Usuario);

                            try
                            {
                                WFilasAfectadas = WComando_sql.ExecuteNonQuery();
                                WCorrecto01 = true;
                            }
                            catch (Exception oper)
                            {
                                string QMSG1 = oper.Message.ToString().ToUpper().Trim();

                                int Q01 = QMSG1.IndexOf(SInsert);
                                int Q02 = QMSG1.IndexOf(SDuplicate);
                                int Q03 = QMSG1.IndexOf("IS_REG9223");

                                // A duplicate-insert error that does not name IS_REG9223 is
                                // retried with the next correlative. continue jumps to the loop
                                // test, which is still true, and no rollback is made. SInsert and
                                // SDuplicate are matched against the upper-cased message.
                                if (Q01 >= 0 && Q02 >= 0 && Q03 < 0)
                                {
                                    continue;
                                }

                                try { WTransaction.Rollback(); }catch(Exception ii_e)
                                {

                                }

                                // A duplicate naming IS_REG9223 ends the attempt with a "try
                                // again" message. Any other error ends it with a generic header
                                // error. Both follow the rollback.
                                if(Q03 >= 0)
                                {
                                    WSalida = "@01#PS#" + "Se Duplico El Serial, Trate De Nuevo" + "%";
                                    return WSalida;
                                }

                                WSalida = "@01#PS#" + "Tiene Problema Al Grabar El Encabezado del Ticket" + "%";
                                return WSalida;
                            }

                        } while (!WCorrecto01);

                        // The final correlative is written back with ESec_Est in the same
                        // transaction, so the header and the sequence commit together. The
                        // correlative is joined into the command text as a number, while company,
                        // station and sequence bind to the three markers.
                        WComando = " exec ESec_Est ?,?,?," + QCorrelativoTicket.ToString();

                        WComando_sql.CommandText = WComando;
                        WComando_sql.Parameters.Clear();
                        Agrega_Parametro(WComando_sql, MyCompania);
                        Agrega_Parametro(WComando_sql, WEstacion);
                        Agrega_Parametro(WComando_sql, RProv.secuencia_9224a);
                        try
                        {
                            WFilasAfectadas = WComando_sql.ExecuteNonQuery();
                            WCorrecto01 = true;
                        }
                        catch (Exception oper)
                        {
                            try
                            {
                                WTransaction.Rollback();
                            }
                            catch (Exception ii_e)
                            {

                            }

                            WSalida = "@01#PS#" + "Tiene Problema Al Grabar la secuencia Documento" + "%";

                            return WSalida;
                        }

                        WTransaction.Commit();

                    }
                    catch (Exception oper)
                    {
                        // Reached when Commit or the command setup throws. Nothing from the first
                        // transaction is kept.
                        try { WTransaction.Rollback(); }
                        catch (Exception ii_e)
                        {

                        }

                        WSalida = "@01#PS#" + "Tiene Problema Al Grabar Detalle Linea, " + "%";
                        return WSalida;
                    }

                    // The request frame built below is
                    // "@pedir#code|reference[&seq]#amount#user#password#station#phone%". With
                    // sequence S9 the reference part reads "123&S9".
                    string QCampo02 = ""; 
                    string QPedir = RProv.cmd_pedir_9224a;

                    // When the provider field carried a sequence, "&sequence" is added after the
                    // reference. Command "PQP" also switches to the provider's paquetico request
                    // command.
                    if(WSecuencia != "")
                    {
                        QCampo02 = "&" + WSecuencia;

                        if(WCMD09011 == "PQP")
                            QPedir = RProv.cmd_paquetico_pedir_9224a;
                    }

                    // Criterios Proveedor
                    QCampos = "@" + QPedir + "#" + WCodProv + "|" + WReferencia + QCampo02 + "#" + WMonto + "#" + RProv.usuario_9224a + "#" +
                                RProv.passwd_9224a + "#" + WEstacion + "#" + WCelular + "%";


                    bool WCorrecto_Pro = false;
                    bool WCorrecto_Proerrado = false;
                    string WSalida_PS = "";
                    string WTokenString;

                    WTokenString = "";

                    // Mandar Pedido
                    if (RProv.prov_servicio_9224a == "MIDAS")
                    {
                        // The provider service, compared exactly, picks the client: MIDAS, LN or
                        // UTD. Any other value leaves WSalida_PS empty, and the reply becomes "No
                        // Recibio Respuesta" after the header was already committed.
                        WSalida_PS = new PagoServicio_MIDAS().Peticion_Midas(
                            ii_EConf_PS, 
                            ii_LProveedor_PS, 
                            ii_reg9500a_PS,
                            ii_EToken_MIDAS,
                            QCampos, 
                            ii_Fecha_Server);
                    }
                    if (RProv.prov_servicio_9224a == "LN")
                    {
                        WSalida_PS = new PagoServicio_LN().Peticion_LN(
                            ii_EConf_PS,
                            ii_LProveedor_PS,
                            ii_LETipoEvento,
                            ii_reg9500a_PS,
                            ii_LReg9229d,
                            ii_EToken_LN,
                            QCampos,
                            ii_Fecha_Server);
                    }
                    if (RProv.prov_servicio_9224a == "UTD")
                    {
                        // UTD requests are given the MIDAS token.
                        WSalida_PS = new PagoServicio_UTD().Peticion_UTD(
                            ii_EConf_PS,
                            ii_LProveedor_PS,
                            ii_reg9500a_PS,
                            ii_EToken_MIDAS,
                            QCampos,
                            ii_Fecha_Server);
                    }

                    WTokenString = WSalida_PS.ToString().Trim();

                    // A reply of two characters or fewer counts as no answer. This also keeps the
                    // Substring(1, 2) below in range.
                    if (WSalida_PS == "" || WSalida_PS.Length <= 2)
                    {
                        WSalida_PS = "@01#PS#" + "No Recibio Respuesta " + "%";
                        return WSalida_PS;
                    }

                    // The two characters after the leading marker are the result code, so
                    // "@00#..." gives "00". "EE" marks an error reply. Only a code equal to
                    // cmd_exitoso_9224a counts as success; anything else is a plain failure.
                    string QCampo_Resp = WSalida_PS.Substring(1, 2);

                    if (QCampo_Resp == "EE")
                    {
                        WCorrecto_Proerrado = true;
                    }
                    else
                    {
                        if (QCampo_Resp == RProv.cmd_exitoso_9224a)
                        {
                            WCorrecto_Pro = true;
                        }
                    }

                    // Grabar el Ticket

                    try
                    {
                        string QEstadoOK = "X";
                        int rows_affected = 0;

                        if (!WCorrecto_Pro) QEstadoOK = "";

                        if (WCorrecto_Proerrado) QEstadoOK = "K";


                        // A second transaction on the still-open connection records the detail
                        // whatever the provider answered.
                        OleDbTransaction WTransaction01 = WConex.BeginTransaction();

                        OleDbCommand WComando_sql01 = WConex.CreateCommand();

                        WComando_sql01.Transaction = WTransaction01;

                        WComando = "";

                        string QEstado_Pro = "";
                        // QEstado_Pro is "X" only for a success that is not an "EE" reply, and ""
                        // otherwise.
                        if (!WCorrecto_Proerrado)
                        {
                            if (WCorrecto_Pro) QEstado_Pro = "X";
                        }

                        try
                        {
                            // Ten positional values bind here, with 'D', '' and 0 as literals.
                            // QSerial is the serial the header loop finally inserted.
                            WComando = "I9015 ?,?,?,?,?,?,?,?,'D','',?,0,?";

                            WComando_sql01.CommandText = WComando;
                            Agrega_Parametro(WComando_sql01, MyCompania);
                            Agrega_Parametro(WComando_sql01, WEstacion);
                            Agrega_Parametro(WComando_sql01, RProv.secuencia_9224a);
                            Agrega_Parametro(WComando_sql01, QSerial);
                            Agrega_Parametro(WComando_sql01, WDateToken);
                            Agrega_Parametro(WComando_sql01, QMSG);
                            Agrega_Parametro(WComando_sql01, WCelular);
                            Agrega_Parametro(WComando_sql01, QEstado_Pro);
                            Agrega_Parametro(WComando_sql01, QMonto);
                            Agrega_Parametro(WComando_sql01, ii_EEntrada.Usuario);


                            rows_affected = WComando_sql01.ExecuteNonQuery();
                            WCorrecto01 = true;

                            WTransaction01.Commit();

                            // Formar Ticket a enviar
                            string QDato = "";
                            // The ticket data is the third '#' field of the reply with "%_3_"
                            // removed. "@00#PS#ABC123%_3_" gives "ABC123"; "@00#PS#ABC123%" gives
                            // "ABC123%", which is trimmed to "ABC123" below. Replies with any
                            // other field count give empty ticket data.
                            string[] QCodigo = WTokenString.Split(new char[] { '#' });

                            if (QCodigo.Length == 3)
                            {
                                QDato = QCodigo[2].Replace("%_3_", "");
                            }

                            // A success reply carries the ticket. Any other reply is wrapped
                            // whole, its own '@' and '%' included, in "@01#PS#...%".
                            if (WCorrecto_Pro)
                            {
                                WSalida = "";

                                if (QDato.Length>0 && QDato[QDato.Length-1] == '%') QDato = QDato.Substring(0, QDato.Length - 1);

                                // For PSE requests the provider's 9229c vendor and eight comment
                                // lines follow the ticket after "$", separated by '|'.
                                if (ii_EEntrada.Tipo == "PSE")
                                {

                                    E_reg9229c RReg9229c = new PagoServicio().Lee_reg9229c(WCodProv);

                                    WSalida = "@00#PS#" + QDato + "$" +
                                        RReg9229c.vendedor_9229c + "|" +
                                        RReg9229c.comenta_01_9229c + "|" +
                                        RReg9229c.comenta_02_9229c + "|" +
                                        RReg9229c.comenta_03_9229c + "|" +
                                        RReg9229c.comenta_04_9229c + "|" +
                                        RReg9229c.comenta_05_9229c + "|" +
                                        RReg9229c.comenta_06_9229c + "|" +
                                        RReg9229c.comenta_07_9229c + "|" +
                                        RReg9229c.comenta_08_9229c + "%";
                                    
                                }
                                else
                                {
                                    WSalida = "@00#PS#" + QDato + "%";
                                }


                                if (WCliente != "" && WCliente != "CG")
                                {
                                    // A successful charge answers "@00#RBC#<code>%"; the payment's
                                    // frame in WSalida stays as the reply.
                                    string WSalida_Cli = Inserta_Transaccion_Cliente(ii_Fecha_Server, ii_EEntrada, ii_EGlobales_17GN.sec_ps_local_17GN, WCliente, WCelular, WMonto, "C", "", false);
                                    // A failed charge replaces the success frame with an error.
                                    // The rows already committed stay as they are.
                                    if(!WSalida_Cli.StartsWith("@00"))
                                    {
                                        WSalida = "@01#PS#" + "Tiene Problemas al Descontar Balance a Cliente" + "%";
                                    }    
                                }
                                

                            }
                            else
                                WSalida = "@01#PS#" + WSalida_PS + "%";
                            
                            return WSalida;

                        }
                        catch (Exception oper)
                        {
                            string QMSG1 = oper.Message.ToString().ToUpper().Trim();

                            // An error in the detail insert or while building the reply rolls back
                            // only the second transaction. The committed header stays.
                            try { WTransaction01.Rollback(); }catch(Exception ii_e)
                            {

                            }
                            WSalida = "@01#PS#" + "Tiene Problema Al Grabar El Encabezado del Ticket" + "%";
                            return WSalida;
                        }
                    }
                    catch (Exception oper)
                    {
                        // Reached when starting the second transaction fails.
                        WSalida = "@01#PS#" + "EE:25 " + "Tiene Problema Al Grabar Detalle Linea" + "%";
                        return WSalida;
                    }

                }
            }

            catch (Exception Err)
            {
                // A failure opening the connection replies with the exception message inside an
                // "@01#PS#" frame.
                WSalida = Err.Message;
                LIB.Borra_Char(WSalida, "#");
                LIB.Borra_Char(WSalida, "%");

                WSalida = "@01#PS#" + WSalida.Trim() + "%";
                return WSalida;
            }
        }

        private static void Agrega_Parametro(OleDbCommand ii_Comando, object ii_Valor)
        {
            ii_Comando.Parameters.AddWithValue("@p" + ii_Comando.Parameters.Count.ToString(), ii_Valor ?? "");
        }
    }
}
