/*
 * Answers a station's cash and control requests: the provider-service check of the start-up load,
 * the agent resend check, the per-ticket maxima (LGN), the value blocks (LBV), the cash balance
 * (LCE/LCT) and the recorded cash count (CE). Each public method opens its own OleDb connection on
 * ConnectionString_01 of the shared aa_EVGlobales and scopes its queries to that Compania. Replies
 * are framed as "@00#code#...%" on success and "@01#code#message%" on failure, except the maxima
 * segment and the balance without ii_Directo, which return bare text. The cash count computes the
 * same balance as LCE through Genera_Cuadre_VentasXEstacion_Det and Calcula_Valor_APagar, then
 * writes reg9037 and, when configured, reg9051 inside one transaction, moving past duplicate
 * document numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    /// <summary>
    /// Station cash counts (CE, LCE, LCT), the per-ticket maxima and the value blocks of the
    /// station's number-control group (LGN, LBV), the provider-service flags of the start-up load
    /// and the agent resend check of IniciaConection_Est_odb. Like CNL_TT and CNL_HA, it takes its
    /// connection string and company from LLena_EVGlobales and uses CNL_DB for the shared readers.
    /// </summary>
    public class CNL_DB_03
    {
        /// <summary>
        /// Filled once per instance when the class is built; every method reads ConnectionString_01
        /// and Compania from it.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();

        /// <summary>
        /// True when a provider of the loaded list works with the given service (MIDAS, UTD, LN).
        /// The list is the one Lee_Proveedores_odb_pg(ii_MyDB) returned, null when it read nothing.
        /// </summary>
        public bool Lee_Proveedores_odb_pg(string ii_Prov_Servicio, List<ty_EProveedor> ii_LEProveedor)
        {
            // A null list, meaning nothing was read, counts as no provider offering any service.
            if (ii_LEProveedor == null) return false;
            foreach (ty_EProveedor x in ii_LEProveedor)
            {
                // Exact, case-sensitive match; the first provider with that service ends the scan,
                // and an empty list falls through to false.
                if (x.prov_servicio_9224a == ii_Prov_Servicio) return true;
            }
            return false;
        }

        /// <summary>
        /// Resend check of the agent (the station's program) on a server that is not the gateway.
        /// A frame whose serial this station sent less than ii_Tiempo seconds ago is refused, so
        /// the agent asks again after the wait with the ".E" delayed-read serial, which always
        /// passes. Every frame is then recorded as the station's last one. "" lets the frame go on;
        /// a read or write failure does not stop it.
        /// </summary>
        public string IfChequeaTiempoConexion_AgentePasarela(int ii_Tiempo, int ii_GBanca, DateTime ii_Fecha,
            string ii_Estacion, string ii_IpEntrante, string ii_Serial, string ii_Data, string ii_Tipo, bool ii_LecturaDemorada)
        {
            CNL_DB ww_CNL_DB = new CNL_DB();
            string ww_Error = "";
            // Without a 00GN value the agent's default wait applies.
            int ww_Tiempo = ii_Tiempo;
            if (ww_Tiempo <= 0) ww_Tiempo = ww_CNL_DB.MyTimeOut_Entre_AgentePasarela;

            DataTable ww_DT = new DataTable(ww_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection ww_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    ww_Conn.Open();
                    OleDbCommand ww_Cmd = ww_Conn.CreateCommand();
                    // L9005t returns the station's recorded frame; only the serial and date of the
                    // first row are used.
                    ww_Cmd.CommandText = "exec L9005t ?,?";
                    ww_Cmd.Parameters.AddWithValue("?", aa_EVGlobales.Compania ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_Estacion ?? "");
                    OleDbDataAdapter ww_DA = new OleDbDataAdapter();
                    ww_DA.SelectCommand = ww_Cmd;
                    ww_DA.Fill(ww_DT);

                    // With no row, as on a station's first frame, or with a delayed read, no
                    // comparison is made and the frame passes.
                    if (ww_DT.Rows.Count > 0 && ii_LecturaDemorada == false)
                    {
                        // The stored serial is upper-cased and trimmed before the exact comparison
                        // with ii_Serial.
                        string ww_Serial_Ante = ww_DT.Rows[0]["serial_9005t"].ToString().ToUpper().Trim();
                        DateTime ww_Fecha_Ante = (DateTime)ww_DT.Rows[0]["fecha_9005t"];
                        // The cast drops the fraction: a last frame at 10:00:00 and this one at
                        // 10:00:12.9 give 12 seconds, so with a 30 second wait the same serial is
                        // refused with "Espere 18 Segundos".
                        long ww_Seg = (long)(ii_Fecha - ww_Fecha_Ante).TotalSeconds;
                        // A different serial always passes, and so does the same serial once the
                        // elapsed seconds reach the wait.
                        if (ww_Serial_Ante == ii_Serial && ww_Seg < ww_Tiempo)
                        {
                            ww_Error = "Esta Transaccion Esta En Proceso, Espere " + (ww_Tiempo - ww_Seg).ToString() + " Segundos";
                        }
                    }

                    // I9005t records this frame, refused or not, with its serial, date, IP, type
                    // and data, so the next frame from the station is compared with it.
                    ww_Cmd.CommandText = "exec I9005t ?,?,?,?,?,?,?";
                    ww_Cmd.Parameters.Clear();
                    ww_Cmd.Parameters.AddWithValue("?", aa_EVGlobales.Compania ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_Estacion ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_Serial ?? "");
                    // The date goes as text in "yyyy/MM/dd HH:mm:ss" form, as in the other queries
                    // of this class.
                    ww_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                    ww_Cmd.Parameters.AddWithValue("?", ii_IpEntrante ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_Tipo ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_Data ?? "");
                    ww_Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception) { }
            // A failure after the refusal text was set still returns that text; a failure before
            // it returns "" and lets the frame go on.
            return ww_Error;
        }

        /// <summary>
        /// LGN segment with the per-ticket maxima (reg9000w) of the station's number-control group
        /// in force on the day: "9000w" and then, per lottery, "$9000w|loteria|qui|pal|...|bi" in
        /// the column order of ty_E9000w. A group without maxima gives "9000w" alone; "" only when
        /// the station or the table cannot be read, which stops the login.
        /// </summary>
        public string Busca_MaxJugada_Ticket_XGCN(DateTime ii_Fecha_Server, string ii_Estacion)
        {
            CNL_DB ww_CNL_DB = new CNL_DB();
            string rr_sec_hacer_tick = "", rr_sec_comirifero = "", rr_sec_pago_tick = "", rr_sec_depo_ticket = "";
            string rr_grupo_c_numero = "";
            // Lee_Est_PIT fills the station's four sequences and its number-control group; only
            // the group is used here.
            if (!ww_CNL_DB.Lee_Est_PIT(ii_Estacion, ref rr_sec_hacer_tick, ref rr_sec_comirifero,
                ref rr_sec_pago_tick, ref rr_sec_depo_ticket, ref rr_grupo_c_numero)) return "";

            string ww_Ret = "9000w";
            // A station with no group gets the bare "9000w" with no blocks, without querying
            // reg9000w.
            if (rr_grupo_c_numero == "") return ww_Ret;

            DataTable ww_DT = new DataTable(ww_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection ww_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    ww_Conn.Open();
                    OleDbCommand ww_Cmd = ww_Conn.CreateCommand();
                    // The start bound is compared with the full server date-time and the end bound
                    // with the date alone.
                    ww_Cmd.CommandText =
                        " select reg9000w.*  from reg9000w " +
                        " where compania_9000w = ?" +
                        " and  grupo_c_numero_9000w = ?" +
                        " and  fecha_ini_9000w <= ?" +
                        " and  fecha_fin_9000w >= ?";
                    ww_Cmd.Parameters.AddWithValue("?", aa_EVGlobales.Compania ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", rr_grupo_c_numero);
                    ww_Cmd.Parameters.AddWithValue("?", ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss"));
                    ww_Cmd.Parameters.AddWithValue("?", ii_Fecha_Server.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter ww_DA = new OleDbDataAdapter();
                    ww_DA.SelectCommand = ww_Cmd;
                    ww_DA.Fill(ww_DT);
                }

                // The array order fixes the position of each value after "$9000w"; inserting or
                // moving a column shifts every value after it for the reader.
                string[] ww_Col = new string[] { "loteria_9000w",
                    "jugada_max_qui_9000w", "jugada_max_pal_9000w", "jugada_max_tri_9000w", "jugada_max_td_9000w",
                    "jugada_max_p3c_9000w", "jugada_max_p3d_9000w", "jugada_max_p4c_9000w", "jugada_max_p4d_9000w",
                    "jugada_max_comb_9000w", "jugada_max_pd_9000w", "jugada_max_L04_9000w", "jugada_max_L05_9000w",
                    "jugada_max_L06_9000w", "jugada_max_L07_9000w", "jugada_max_L08_9000w", "jugada_max_s6_9000w",
                    "jugada_max_cc_9000w", "jugada_max_jp_9000w", "jugada_max_q_e_9000w", "jugada_max_p_e_9000w",
                    "jugada_max_pd_e_9000w", "jugada_max_t_e_9000w", "jugada_max_td_e_9000w", "jugada_max_b_e_9000w",
                    "jugada_max_s_e_9000w", "jugada_max_bm_9000w", "jugada_max_bc_9000w", "jugada_max_bi_9000w" };
                // Each row adds 29 values: two lotteries give "9000w$9000w|L1|...$9000w|L2|...",
                // and no rows leave "9000w".
                for (int i = 0; i < ww_DT.Rows.Count; i++)
                {
                    ww_Ret = ww_Ret + "$9000w";
                    for (int j = 0; j < ww_Col.Length; j++)
                        ww_Ret = ww_Ret + "|" + ww_DT.Rows[i][ww_Col[j]].ToString().ToUpper().Trim();
                }
                return ww_Ret;
            }
            catch (Exception) { }
            // Reached only when the query or a column lookup throws.
            return "";
        }

        /// <summary>
        /// LBV: the value blocks of the station's number-control group in force at ii_Fecha, one
        /// "9000v|tipo_jugada|loteria|num_01|num_02|num_03|num_04|fecha_ini|fecha_fin|gvalor_max|lvalor_max"
        /// per block, "$" between blocks (the fields of ty_EGrupoControlNumero).
        /// </summary>
        public string Lee_BloqueValor(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            CNL_DB ww_CNL_DB = new CNL_DB();
            string rr_sec_hacer_tick = "", rr_sec_comirifero = "", rr_sec_pago_tick = "", rr_sec_depo_ticket = "";
            string rr_grupo_c_numero = "";
            // Unlike the maxima, an empty group is not checked here; it goes to the procedure as
            // "".
            if (!ww_CNL_DB.Lee_Est_PIT(ii_EEntrada.Estacion, ref rr_sec_hacer_tick, ref rr_sec_comirifero,
                ref rr_sec_pago_tick, ref rr_sec_depo_ticket, ref rr_grupo_c_numero))
                return "@01#LBV#No Pudo Leer La Estacion%";

            DataTable ww_DT = new DataTable(ww_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection ww_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    ww_Conn.Open();
                    OleDbCommand ww_Cmd = ww_Conn.CreateCommand();
                    // LBloqueValor receives company, station, group and the timestamp, and decides
                    // which blocks are in force.
                    ww_Cmd.CommandText = "exec LBloqueValor ?,?,?,?";
                    ww_Cmd.Parameters.AddWithValue("?", aa_EVGlobales.Compania ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", ii_EEntrada.Estacion ?? "");
                    ww_Cmd.Parameters.AddWithValue("?", rr_grupo_c_numero);
                    ww_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                    OleDbDataAdapter ww_DA = new OleDbDataAdapter();
                    ww_DA.SelectCommand = ww_Cmd;
                    ww_DA.Fill(ww_DT);
                }
                long ww_Filas = ww_DT.Rows.Count;
                // No block is an @01 reply, not an empty @00.
                if (ww_Filas <= 0) return "@01#LBV#No Existen Bloques De Valor%";

                string ww_Ret = "";
                for (int i = 0; i < ww_Filas; i++)
                {
                    // "$" goes only between blocks, so a single block has none.
                    if (i > 0) ww_Ret = ww_Ret + "$";
                    // Type and lottery are upper-cased, numbers and values only trimmed; the two
                    // dates go as 14 digits "yyyyMMddHHmmss", and a null date throws in its cast
                    // and ends in the generic @01 reply.
                    ww_Ret = ww_Ret + "9000v|" +
                        ww_DT.Rows[i]["tipo_jugada"].ToString().ToUpper().Trim() + "|" +
                        ww_DT.Rows[i]["loteria"].ToString().ToUpper().Trim() + "|" +
                        ww_DT.Rows[i]["num_01"].ToString().Trim() + "|" +
                        ww_DT.Rows[i]["num_02"].ToString().Trim() + "|" +
                        ww_DT.Rows[i]["num_03"].ToString().Trim() + "|" +
                        ww_DT.Rows[i]["num_04"].ToString().Trim() + "|" +
                        ((DateTime)ww_DT.Rows[i]["fecha_ini"]).ToString("yyyyMMddHHmmss") + "|" +
                        ((DateTime)ww_DT.Rows[i]["fecha_fin"]).ToString("yyyyMMddHHmmss") + "|" +
                        ww_DT.Rows[i]["gvalor_max"].ToString().Trim() + "|" +
                        ww_DT.Rows[i]["lvalor_max"].ToString().Trim();
                }
                return "@00#LBV#" + ww_Ret + "%";
            }
            catch (Exception) { }
            // Any exception while querying or formatting lands here.
            return "@01#LBV#Tiene Problema Al Leer Bloques De Valor%";
        }

        /// <summary>
        /// LCE / LCT: the station's cash balance up to the moment, built by
        /// Genera_Cuadre_VentasXEstacion_Det from the start of the day (or from the day's last
        /// cash count when ii_Cuadra_Hasta_Hoy is set) to ii_Fecha, as "GN|fecha" + the "R" layout
        /// of Pasa_EVenta. Data: GBanca|Work_Con_900|FDec|FDec_L. Without ii_Directo the bare
        /// text, or "" on an error, is returned.
        /// </summary>
        public string Lee_Cuadre_EfectivoXEstacionHastaElMomento(string ii_Tipo, bool ii_Directo, DateTime ii_Fecha,
            ty_EEntrada ii_EEntrada, string ii_Cuadra_Hasta_Hoy)
        {
            Lib_BELRELOR ww_Lib = new Lib_BELRELOR();
            CNL_DB ww_CNL_DB = new CNL_DB();
            string ww_Estacion = ii_EEntrada.Estacion;
            // Data must split into exactly four bar-separated fields; a frame with three or five
            // is refused.
            string[] Field = ii_EEntrada.Data.ToString().Trim().Split('|');
            if (Field.Length != 4)
            {
                // ii_Directo decides between a framed @01 reply and a bare "" that the caller
                // tests.
                if (ii_Directo) return "@01#" + ii_Tipo + "#La Trama No Esta Completa%";
                return "";
            }
            int ww_GBanca = ww_Lib.val_qui_I(Field[0]);
            bool ww_Work_Con_900 = ww_Lib.val_qui_B(Field[1]);
            decimal ww_FDec = ww_Lib.val_qui_D(Field[2]);
            decimal ww_FDec_L = ww_Lib.val_qui_D(Field[3]);

            // The period starts at midnight of ii_Fecha and ends at ii_Fecha itself;
            // ii_Cuadra_Hasta_Hoy is passed on to move the start to the day's last count.
            ty_EVenta ww_EVenta = ww_CNL_DB.Genera_Cuadre_VentasXEstacion_Det(ii_Fecha.Date, ii_Fecha, ww_Estacion,
                ww_GBanca, ww_Work_Con_900, ww_FDec, ww_FDec_L, ii_Cuadra_Hasta_Hoy);
            if (ww_EVenta == null)
            {
                if (ii_Directo) return "@01#" + ii_Tipo + "#No Pudo Leer Este Cuadre%";
                return "";
            }
            // Tickets still to be paid up to ii_Fecha are put on the balance object before it is
            // formatted.
            ww_EVenta.TxPagar = ww_CNL_DB.lee_ticket_x_pagar(ww_Estacion, ii_Fecha);
            // Computed from the same fields the count in Inserta_Cuadre_EfectivoXEstacion uses, so
            // LCE shows what CE will record as cash in hand.
            ww_EVenta.Valor_APagar = Calcula_Valor_APagar(ww_EVenta, ww_GBanca);

            // The Pasa_EVenta text is appended directly after the timestamp, so it brings its own
            // separators.
            string ww_Ret = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + ww_CNL_DB.Pasa_EVenta("R", ww_EVenta);
            if (ii_Directo) ww_Ret = "@00#" + ii_Tipo + "#" + ww_Ret + "%";
            return ww_Ret;
        }

        /// <summary>
        /// CE: records the station's cash count (reg9037) at the station's date with the balance
        /// since its last count, and, when 17GN names the sequence, the cash the responsible
        /// receives (reg9051), in one transaction. Data:
        /// usuario|secuencia|fecha|valor recibido|GBanca|Work_Con_900|FDec|FDec_L. Answers the
        /// document, the one Chequea_EntregaEfectivoXEstacion (CCE) finds by the same date.
        /// </summary>
        public string Inserta_Cuadre_EfectivoXEstacion(DateTime ii_Fecha, ty_EGlobales_17GN ii_EGlobales_17GN, ty_EEntrada ii_EEntrada)
        {
            Lib_BELRELOR ww_Lib = new Lib_BELRELOR();
            CNL_DB ww_CNL_DB = new CNL_DB();
            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            long ln = 0;
            bool ok1 = false;

            string[] Field = ii_EEntrada.Data.ToString().Trim().Split('|');
            // Exactly eight fields are required; anything else is refused before any read.
            if (Field.Length != 8)
            {
                Salida = "@01#CE#La Trama No Esta Completa%";
                return Salida;
            }
            string ii_0202 = Field[0].ToString().ToUpper().Trim();
            string ii_Secuencia = Field[1].ToString().ToUpper().Trim();
            DateTime ldEn = new DateTime();
            // The count's moment is the station's date parsed from the frame, not ii_Fecha;
            // ii_Fecha only goes as the record time at the end of each insert.
            if (!ww_Lib.Busca_Fecha_DeString_Android(Field[2], ref ldEn))
            {
                Salida = "@01#CE#Problema Al Traducir Fecha Act%";
                return Salida;
            }
            decimal ii_Valor_Recibido = ww_Lib.val_qui_D(Field[3]);
            int ww_GBanca = ww_Lib.val_qui_I(Field[4]);
            bool ww_Work_Con_900 = ww_Lib.val_qui_B(Field[5]);
            decimal ww_FDec = ww_Lib.val_qui_D(Field[6]);
            decimal ww_FDec_L = ww_Lib.val_qui_D(Field[7]);

            // Balance since the last count of the day, as LCE shows it.
            ty_EVenta ww_EVenta = ww_CNL_DB.Genera_Cuadre_VentasXEstacion_Det(ldEn.Date, ldEn, ii_Estacion,
                ww_GBanca, ww_Work_Con_900, ww_FDec, ww_FDec_L, "X");
            // No balance means no count is written.
            if (ww_EVenta == null)
            {
                Salida = "@01#CE#No Pudo Leer El Cuadre De La Estacion%";
                return Salida;
            }
            ww_EVenta.TxPagar = ww_CNL_DB.lee_ticket_x_pagar(ii_Estacion, ldEn);
            // The cash the station should hold; the insert also stores received minus this value,
            // so receiving 1000 against 1050 in cash records -50.
            decimal ww_Valor_EnCaja = Calcula_Valor_APagar(ww_EVenta, ww_GBanca);
            // Same start as the balance: the last count when it was today, otherwise the day.
            DateTime ww_Fecha_Ini = ldEn.Date;
            DateTime ww_Fecha_Ante = new DateTime(1900, 1, 1);
            ww_CNL_DB.lee_fecha_9037_ante(ii_Estacion, ldEn, ref ww_Fecha_Ante);
            // A last count earlier today at 14:00 makes 14:00 the start; a last count on another
            // day, or a date left at 1900, keeps midnight of the station's date.
            if (ww_Fecha_Ante.Date >= ww_Fecha_Ini.Date) ww_Fecha_Ini = ww_Fecha_Ante;

            long sec_num = 0;
            string ww_tipo_doc = "";
            // Gives the last number used in the station's sequence and its document type; the
            // insert loop starts from the number after it.
            if (!ww_CNL_DB.Lee_Sec_Est_E(ii_Estacion, ii_Secuencia, ref sec_num, ref ww_tipo_doc))
            {
                Salida = "@01#CE#La Secuencia " + ii_Secuencia + " No Esta Definida En Esta Estacion %";
                return Salida;
            }

            // Maps the user to its responsible (responsable_0202), who owns the count and, when
            // configured, the reg9051 entry.
            ty_EReg0202_E lEReg0202_E = ww_CNL_DB.Lee_Usuario_DelColector(ii_EEntrada.Usuario);
            if (lEReg0202_E == null)
            {
                Salida = "@01#CE#No Pudo Leer El Responsable Del Usuario%";
                return Salida;
            }
            string ww_Concepto = "@" + ii_0202 + " CUADRE DE EFECTIVO";

            long sec_num_resp = 0;
            string nro_doc_resp = "";
            // An empty 17GN value skips both the responsible's sequence read here and the reg9051
            // insert with ESec_Resp later.
            string lSec_Control_Resp = ii_EGlobales_17GN.sec_reci_cuadre_est_resp_17GN;
            if (lSec_Control_Resp != "")
            {
                if (!ww_CNL_DB.Lee_Sec_Resp_E(lEReg0202_E.responsable_0202, lSec_Control_Resp, ref sec_num_resp, ref nro_doc_resp))
                {
                    Salida = "@01#CE#La Secuencia " + lSec_Control_Resp + " No Esta Definida En El Responsable %";
                    return Salida;
                }
            }

            try
            {
                using (var Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    Conn.Open();
                    // Both inserts and both sequence updates share this transaction, so a failure
                    // in any of them undoes all of them.
                    OleDbTransaction Tx = Conn.BeginTransaction();
                    OleDbCommand Cmd = Conn.CreateCommand();
                    Cmd.Transaction = Tx;
                    try
                    {
                        string nuevo_serial = "";
                        int ln37 = 0;
                        // A duplicate document moves to the next one, as in Inserta_Ingreso_Gasto.
                        do
                        {
                            // Each try takes the next number: with sec_num 41 the first try is
                            // "000000000042", and a duplicate moves to "000000000043".
                            ln37 = ln37 + 1;
                            ok1 = false;
                            sec_num = sec_num + 1;
                            nuevo_serial = sec_num.ToString("000000000000");
                            Cmd.CommandText = " I9037 ?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?";
                            // OleDb placeholders are positional, so the order of these values must
                            // follow the procedure's parameters.
                            Asigna_Parametros(Cmd, aa_EVGlobales.Compania, ii_Estacion, ii_Secuencia, nuevo_serial, ww_tipo_doc,
                                ldEn.ToString("yyyy/MM/dd HH:mm:ss"), ww_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                lEReg0202_E.responsable_0202, ww_Concepto, "A",
                                ww_Valor_EnCaja, ii_Valor_Recibido, ii_Valor_Recibido - ww_Valor_EnCaja,
                                ww_EVenta.TxPagar, ww_EVenta.Ajuste_Ingreso, ww_EVenta.Ajuste_Gasto, ww_EVenta.Valor_Gano,
                                ww_EVenta.Pago, ww_EVenta.DeposiTicket, ww_EVenta.Ventas,
                                ww_EVenta.Recarga, ww_EVenta.Boleto, ww_EVenta.Tel_ps, ww_EVenta.Electricidad,
                                ww_EVenta.Agua, ww_EVenta.Cable, ww_EVenta.Seguro,
                                ii_EEntrada.Usuario, ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                            try
                            {
                                ln = Cmd.ExecuteNonQuery();
                                ok1 = true;
                            }
                            catch (Exception e)
                            {
                                string ErrorMsg = e.Message.ToString().ToUpper().Trim();
                                // Only an error whose upper-cased message contains both SInsert
                                // and SDuplicate is retried; with aa_Trata_Max 3, the fourth
                                // failed try ends the loop, so at most aa_Trata_Max + 1 numbers
                                // are tried.
                                if (!(ErrorMsg.IndexOf(CNL_DB.SInsert) >= 0 && ErrorMsg.IndexOf(CNL_DB.SDuplicate) >= 0)
                                    || ln37 > ww_CNL_DB.aa_Trata_Max)
                                {
                                    // The rollback is attempted and its own failure ignored so
                                    // that the error reply always goes back.
                                    try { Tx.Rollback(); } catch (Exception) { }
                                    Salida = "@01#CE#Tiene Problema Al Grabar El Cuadre De Efectivo%";
                                    return Salida;
                                }
                            }
                        } while (!ok1);

                        // Stores the last number used so the next read of the station's sequence
                        // continues after it; runs only after the insert succeeded.
                        Cmd.CommandText = " exec ESec_Est ?,?,?,?";
                        Asigna_Parametros(Cmd, aa_EVGlobales.Compania, ii_Estacion, ii_Secuencia, sec_num);
                        ln = Cmd.ExecuteNonQuery();

                        if (lSec_Control_Resp != "")
                        {
                            // The responsible receives the counted cash: a debit in its account,
                            // as the station-to-responsible delivery of Inserta_Ingreso_Gasto.
                            string lsN = lEReg0202_E.responsable_0202.Trim() + "-" + ldEn.ToString("yyyyMMddHHmmss");
                            // lsN, built from the responsible and the station's 14-digit date,
                            // goes with nuevo_serial so the reg9051 entry points back to the
                            // count's document.
                            string lsSecNumResp = "";
                            int ln51 = 0;
                            do
                            {
                                ln51 = ln51 + 1;
                                ok1 = false;
                                sec_num_resp = sec_num_resp + 1;
                                lsSecNumResp = sec_num_resp.ToString("000000000000");
                                Cmd.CommandText = " I9051 ?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?";
                                // The entry is marked "D" with the received amount in the first
                                // value field and 0 in the second.
                                Asigna_Parametros(Cmd, aa_EVGlobales.Compania, lEReg0202_E.responsable_0202, lSec_Control_Resp, lsSecNumResp,
                                    ldEn.ToString("yyyy/MM/dd HH:mm:ss"), nro_doc_resp, "ES", lsN, nuevo_serial, "ECE",
                                    ww_Concepto, "", "", "A", "", "", "", "D", "", ii_Valor_Recibido, 0M,
                                    ii_EEntrada.Usuario, ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                                try
                                {
                                    ln = Cmd.ExecuteNonQuery();
                                    ok1 = true;
                                }
                                catch (Exception e)
                                {
                                    string ErrorMsg = e.Message.ToString().ToUpper().Trim();
                                    // Same retry rule as the reg9037 loop, counted separately in
                                    // ln51.
                                    if (!(ErrorMsg.IndexOf(CNL_DB.SInsert) >= 0 && ErrorMsg.IndexOf(CNL_DB.SDuplicate) >= 0)
                                        || ln51 > ww_CNL_DB.aa_Trata_Max)
                                    {
                                        try { Tx.Rollback(); } catch (Exception) { }
                                        Salida = "@01#CE#Tiene Problema Al Grabar 9051 %";
                                        return Salida;
                                    }
                                }
                            } while (!ok1);

                            // Stores the responsible's last number, as ESec_Est does for the
                            // station.
                            Cmd.CommandText = " exec ESec_Resp ?,?,?,?";
                            Asigna_Parametros(Cmd, aa_EVGlobales.Compania, lEReg0202_E.responsable_0202, lSec_Control_Resp, sec_num_resp);
                            ln = Cmd.ExecuteNonQuery();
                        }

                        // Committed only after every statement ran; the reply carries the count's
                        // document number.
                        Tx.Commit();
                        Salida = "@00#CE#" + nuevo_serial + "%";
                        return Salida;
                    }
                    catch (Exception)
                    {
                        // Catches failures outside the retry loops, such as ESec_Est or ESec_Resp,
                        // and rolls back the whole count.
                        try { Tx.Rollback(); } catch (Exception) { }
                        Salida = "@01#CE#Tiene Problema Al Grabar El Cuadre De Efectivo%";
                        return Salida;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when the connection or the transaction cannot be opened; Borra_Char_Esp
                // cleans the message before it is framed.
                Salida = ww_Lib.Borra_Char_Esp(e.Message);
                Salida = "@01#CE#" + Salida.Trim() + "%";
                return Salida;
            }
        }

        /// <summary>
        /// What the station owes for the balance, by the rule of Inseta_EVenta_9038a: banca group
        /// 18 nets the payouts and their commission, the others the prizes and deposits.
        /// </summary>
        private decimal Calcula_Valor_APagar(ty_EVenta ii_EVenta, int ii_GBanca)
        {
            // Each service counts its amount minus its commission plus the tax on that commission:
            // Recarga 500, Comision_Recarga 25 and ImpSobreComiRecarga 4 add 479.
            decimal ww_Servicios = ii_EVenta.Recarga + ii_EVenta.Boleto + ii_EVenta.Tel_ps + ii_EVenta.Electricidad + ii_EVenta.Agua +
                                   ii_EVenta.Cable + ii_EVenta.Seguro - (ii_EVenta.Comision_Recarga + ii_EVenta.Comision_Boleto + ii_EVenta.Comision_tel_ps +
                                   ii_EVenta.Comision_electricidad + ii_EVenta.Comision_agua + ii_EVenta.Comision_cable + ii_EVenta.Comision_seguro) +
                                   (ii_EVenta.ImpSobreComiRecarga + ii_EVenta.ImpSobreComiBoleto + ii_EVenta.imp_sobre_comi_tel_ps +
                                   ii_EVenta.imp_sobre_comi_electricidad + ii_EVenta.imp_sobre_comi_agua + ii_EVenta.imp_sobre_comi_cable + ii_EVenta.imp_sobre_comi_seguro);
            // Group 18 subtracts Pago and Comision_Pago and adds ImpSobreComiPago, leaving
            // Valor_Gano, DeposiTicket and PagoDeposi out.
            if (ii_GBanca == 18)
                return ii_EVenta.Ventas + ii_EVenta.Ajuste_Ingreso - ii_EVenta.Ajuste_Gasto -
                       ii_EVenta.Retiro_Anticipado - ii_EVenta.Pago - ii_EVenta.Comision_Pago -
                       ii_EVenta.Comision_Ventas + ii_EVenta.ImpSobreComiVenta +
                       ii_EVenta.ImpSobreComiPago + ww_Servicios;
            // Ventas 1000, Valor_Gano 300, DeposiTicket 50, PagoDeposi 20, Comision_Ventas 100 and
            // ImpSobreComiVenta 10, with no adjustments or services, give 640.
            return ii_EVenta.Ventas + ii_EVenta.Ajuste_Ingreso - ii_EVenta.Ajuste_Gasto -
                   ii_EVenta.Retiro_Anticipado - ii_EVenta.Valor_Gano + ii_EVenta.DeposiTicket - ii_EVenta.PagoDeposi -
                   ii_EVenta.Comision_Ventas + ii_EVenta.ImpSobreComiVenta + ww_Servicios;
        }

        /// <summary>
        /// Replaces the command's parameters with the values in order; null goes as "".
        /// </summary>
        private static void Asigna_Parametros(OleDbCommand ii_Cmd, params object[] ii_Valores)
        {
            // Clearing first lets one command be reused across statements without values from the
            // previous call.
            ii_Cmd.Parameters.Clear();
            foreach (object lValor in ii_Valores)
            {
                // AddWithValue takes the parameter type from each value's runtime type, so
                // decimals, longs and strings keep their own types.
                ii_Cmd.Parameters.AddWithValue("?", lValor ?? "");
            }
        }
    }
}
