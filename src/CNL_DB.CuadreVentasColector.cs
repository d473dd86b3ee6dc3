/*
 * Builds cash-balance ("cuadre") sales reports for a station and supplies the per-ticket and
 * per-game totals those reports draw on. The Lee_Cuadre_* methods split a pipe-delimited request,
 * turn its date fields into DateTime values, call a generator (Genera_Cuadre_VentasXEstacion_*,
 * lee_Cierre_9038*D) that returns a ty_EVenta, and format it with Pasa_EVenta. Their replies are
 * strings of the form "@00#tag#GN|timestamp...%" on success and "@01#tag#message%" on error. The
 * remaining methods each open their own OleDb connection from MyConnectionString_01 and run one
 * stored procedure, passing MyCompania first. They return amounts either as the return value or
 * through ref parameters. Exceptions inside their try blocks are swallowed and reported as false
 * or 0, so a failed query looks the same as an empty one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        //------------------------------ inicio Reportes de Cuadres de efectivo --------------------------------------------------
        #region inicio Reportes de Cuadres de efectivo

        #region proceso  Ventas  resumen   Pasados

        /// <summary>
        /// Lee lo Pasado a la fecha maxima
        /// </summary>
        public string Lee_Cuadre_VentasXEstCorteRes_PR(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Answer starts as the generic failure reply. Each early return replaces it with a
            // specific "@01" message tagged CVRR, and only the final path builds an "@00" reply.
            string Answer = "@01#CVRR#No Pudo Leer Cuadre De Efectivo%";

            // Sentinel for an unparseable date: a result from Busca_Fecha_DeString equal to
            // 1900-01-01 is treated as a bad date by the checks below.
            DateTime cns_FechaNull00 = new DateTime(1900, 1, 1);
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            var Usuario = ii_EEntrada.Usuario;
            var Estacion = ii_EEntrada.Estacion;
            string Data = ii_EEntrada.Data.ToString().Trim();
            // A payload such as "10|s|20240510|20240510|false|.65|.23" splits into seven fields:
            // station number, mode, start date, end date, the 9012-net flag and two decimal
            // constants.
            string[] Campos = Data.Split(new Char[] { '|' });
            int qFilas = Campos.Length;
            // Exactly seven fields are accepted, so six or eight fields are rejected. An empty
            // payload still splits into one element and also fails here.
            if (qFilas != 7)
            {
                Answer = "@01#CVRR#La Trama No Esta Completa%";
                return Answer;
            }
            int ls_Filtro_000 = 0;
            // int.Parse throws on non-numeric text such as "1O". Nothing in this method catches
            // it, so the exception reaches the caller instead of becoming an "@01" reply.
            ls_Filtro_000 = int.Parse(Campos[0].ToString().Trim());//10 Estacion
            // The mode is stored lowercased. The "DA" test below applies ToUpper again, so "da",
            // "Da" and "DA" all select the previous-balance step.
            string ls_Filtro_001 = Campos[1].ToString().ToLower().Trim();//d o  s
            string ls_Filtro_002 = Campos[2].ToString().ToLower().Trim();//"20240510";
            string ls_Filtro_003 = Campos[3].ToString().ToLower().Trim();//"20240510";
            // The flag and both decimals are only parsed here and are forwarded unchanged to the
            // generator and to the previous-balance lookup.
            bool ldb_Check_agrega_9012_neto = oLib.val_qui_B(Campos[4]);//false,
            decimal ldb_Cons_Red_P3C_P4C = oLib.val_qui_D(Campos[5]);//.65
            decimal ldb_Cons_Red_B = oLib.val_qui_D(Campos[6]);//.23

            // Dates are read in year-month-day order, so "20240510" is 10 May 2024.
            DateTime ldt_Fecha1 = oLib.Busca_Fecha_DeString(ls_Filtro_002, "ymd");
            DateTime ldt_Fecha2 = oLib.Busca_Fecha_DeString(ls_Filtro_003, "ymd");
            // The start date is checked before the end date, so a request where both are bad
            // reports only the start date.
            if (ldt_Fecha1 == cns_FechaNull00)
            {
                Answer = "@01#CVRR#Error En La Fecha Ini " + ls_Filtro_002 + "%";
                return Answer;
            }
            if (ldt_Fecha2 == cns_FechaNull00)
            {
                Answer = "@01#CVRR#Error En La Fecha Fin " + ls_Filtro_003 + "%";
                return Answer;
            }
            ty_EVenta lty_R = new ty_EVenta();
            // The empty ty_EVenta created on the line above is replaced by the generator's result.
            // A null result means the generator could not build the balance.
            lty_R = Genera_Cuadre_VentasXEstacion_Res(ldt_Fecha1, ldt_Fecha2, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto, ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            if (lty_R == null)
            {
                Answer = "@01#CVRR#No Pudo Leer Este Cuadre#%";
                return Answer;
            }
            //colocar saldo anterior
            if (ls_Filtro_001.Trim().ToUpper() == "DA")
            {
                lty_R.SaldoAnte = lee_BalanceAnte_9038b(ldt_Fecha2, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto,
                                                                                ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            }

            // Example reply: "@00#CVRR#GN|2024/05/10 14:30:00" followed by the text of
            // Pasa_EVenta("R", ...) and a closing "%". The timestamp comes from ii_Fecha, not from
            // the requested date range.
            string Source_chain = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                 Pasa_EVenta("R", lty_R);
            Answer = "@00#CVRR#" + Source_chain + "%";
            return Answer;
        }//fin Lee_Cuadre_VentasXEstCorteRes_PR 

        /// <summary>
        /// Lee Detalle Pasado a la fecha maxima
        /// </summary>        
        public string Lee_Cuadre_VentasXEstCorteDet_PR(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Same seven-field request and date checks as Lee_Cuadre_VentasXEstCorteRes_PR. It
            // differs in the CVDR tag, the "D" output format and the absence of the
            // previous-balance step.
            string Answer = "@01#CVDR#No Pudo Leer Cuadre De Efectivo%";

            DateTime cns_FechaNull00 = new DateTime(1900, 1, 1);
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            var Usuario = ii_EEntrada.Usuario;
            var Estacion = ii_EEntrada.Estacion;
            string Data = ii_EEntrada.Data.ToString().Trim();
            string[] Campos = Data.Split(new Char[] { '|' });
            int qFilas = Campos.Length;
            // The seven fields are station, mode, start date, end date, flag and two decimals, in
            // that order. Any other field count is rejected before any parsing.
            if (qFilas != 7)
            {
                Answer = "@01#CVDR#La Trama No Esta Completa%";
                return Answer;
            }
            int ls_Filtro_000 = 0;
            // A non-numeric station field throws from int.Parse and is not caught here.
            ls_Filtro_000 = int.Parse(Campos[0].ToString().Trim());//10 Estacion
            string ls_Filtro_001 = Campos[1].ToString().ToLower().Trim();//s
            string ls_Filtro_002 = Campos[2].ToString().ToLower().Trim();//"20240510";
            string ls_Filtro_003 = Campos[3].ToString().ToLower().Trim();//"20240510";
            bool ldb_Check_agrega_9012_neto = oLib.val_qui_B(Campos[4]);//false,
            decimal ldb_Cons_Red_P3C_P4C = oLib.val_qui_D(Campos[5]);//.65
            decimal ldb_Cons_Red_B = oLib.val_qui_D(Campos[6]);//.23

            DateTime ldt_Fecha1 = oLib.Busca_Fecha_DeString(ls_Filtro_002, "ymd");
            DateTime ldt_Fecha2 = oLib.Busca_Fecha_DeString(ls_Filtro_003, "ymd");
            if (ldt_Fecha1 == cns_FechaNull00)
            {
                Answer = "@01#CVDR#Error En La Fecha Ini " + ls_Filtro_002 + "%";
                return Answer;
            }
            if (ldt_Fecha2 == cns_FechaNull00)
            {
                Answer = "@01#CVDR#Error En La Fecha Fin " + ls_Filtro_003 + "%";
                return Answer;
            }
            ty_EVenta lty_R = new ty_EVenta();
            // Calls the same _Res generator as the summary variant. The detail view comes only
            // from passing "D" to Pasa_EVenta below.
            lty_R = Genera_Cuadre_VentasXEstacion_Res(ldt_Fecha1, ldt_Fecha2, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto, ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            if (lty_R == null)
            {
                Answer = "@01#CVDR#No Pudo Leer Este Cuadre#%";
                return Answer;
            }

            // Builds the reply layout "@00#CVDR#GN|timestamp" followed by the detail text and "%".
            string Source_chain = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                 Pasa_EVenta("D", lty_R);
            Answer = "@00#CVDR#" + Source_chain + "%";
            return Answer;
        }//fin Lee_Cuadre_VentasXEstCorteDet_PR 
        #endregion fin proceso  Ventas  resumen   Pasados

        #region proceso  Ventas  resumen   hoy

        /// <summary>
        /// Lee Detalle hecho hoy
        /// </summary>
        public string Lee_Cuadre_VentasXEstCorteDet_Hoy(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Same-day detail variant. It extends the end date to the last second of its day and
            // uses the _Det_Hoy generator; replies are tagged CVDRH.
            string Answer = "@01#CVDRH#No Pudo Leer Cuadre De Efectivo De Hoy%";

            DateTime cns_FechaNull00 = new DateTime(1900, 1, 1);
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            var Usuario = ii_EEntrada.Usuario;
            var Estacion = ii_EEntrada.Estacion;
            string Data = ii_EEntrada.Data.ToString().Trim();
            string[] Campos = Data.Split(new Char[] { '|' });
            int qFilas = Campos.Length;
            // Uses the same seven-field layout as the "past" methods, e.g.
            // "10|s|20240510|20240510|false|.65|.23".
            if (qFilas != 7)
            {
                Answer = "@01#CVDRH#La Trama No Esta Completa%";
                return Answer;
            }
            int ls_Filtro_000 = 0;
            ls_Filtro_000 = int.Parse(Campos[0].ToString().Trim());//10 Estacion
            string ls_Filtro_001 = Campos[1].ToString().ToLower().Trim();//s
            string ls_Filtro_002 = Campos[2].ToString().ToLower().Trim();//"20240510";
            string ls_Filtro_003 = Campos[3].ToString().ToLower().Trim();//"20240510";
            bool ldb_Check_agrega_9012_neto = oLib.val_qui_B(Campos[4]);//false,
            decimal ldb_Cons_Red_P3C_P4C = oLib.val_qui_D(Campos[5]);//.65
            decimal ldb_Cons_Red_B = oLib.val_qui_D(Campos[6]);//.23

            DateTime ldt_Fecha1 = oLib.Busca_Fecha_DeString(ls_Filtro_002, "ymd");
            DateTime ldt_Fecha2 = oLib.Busca_Fecha_DeString(ls_Filtro_003, "ymd");
            // Moves the end date to 23:59:59 of its day, so 20240510 becomes 2024-05-10 23:59:59
            // and the whole end day falls inside the range.
            ldt_Fecha2 = new DateTime(ldt_Fecha2.Year, ldt_Fecha2.Month, ldt_Fecha2.Day, 23, 59, 59);
            if (ldt_Fecha1 == cns_FechaNull00)
            {
                Answer = "@01#CVDRH#Error En La Fecha Ini " + ls_Filtro_002 + "%";
                return Answer;
            }
            // Compares only the date part because a time has already been added above. A failed
            // parse, 1900-01-01, became 1900-01-01 23:59:59 and would not equal the sentinel
            // without .Date.
            if (ldt_Fecha2.Date == cns_FechaNull00)
            {
                Answer = "@01#CVDRH#Error En La Fecha Fin " + ls_Filtro_003 + "%";
                return Answer;
            }
            ty_EVenta lty_R = new ty_EVenta();
            // The generator receives the extended end date, so records timed later on the end day
            // are included.
            lty_R = Genera_Cuadre_VentasXEstacion_Det_Hoy(ldt_Fecha1, ldt_Fecha2, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto, ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            if (lty_R == null)
            {
                Answer = "@01#CVDRH#No Pudo Leer Este Cuadre De Hoy#%";
                return Answer;
            }

            // Builds the reply "@00#CVDRH#GN|timestamp" followed by the detail text from
            // Pasa_EVenta("D", ...) and "%".
            string Source_chain = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                 Pasa_EVenta("D", lty_R);
            Answer = "@00#CVDRH#" + Source_chain + "%";
            return Answer;
        }//fin Lee_Cuadre_VentasXEstCorteDet_Hoy 


        /// <summary>
        /// Lee resumen hecho hoy
        /// </summary>
        public string Lee_Cuadre_VentasXEstCorteRes_Hoy(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Same steps as Lee_Cuadre_VentasXEstCorteDet_Hoy, including the same _Det_Hoy
            // generator. It differs only in the CVRRH tag and in formatting with "R" instead of
            // "D".
            string Answer = "@01#CVRRH#No Pudo Leer Cuadre De Efectivo De Hoy%";

            DateTime cns_FechaNull00 = new DateTime(1900, 1, 1);
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            var Usuario = ii_EEntrada.Usuario;
            var Estacion = ii_EEntrada.Estacion;
            string Data = ii_EEntrada.Data.ToString().Trim();
            string[] Campos = Data.Split(new Char[] { '|' });
            int qFilas = Campos.Length;
            // A request with any field count other than seven gets the CVRRH incomplete-request
            // reply.
            if (qFilas != 7)
            {
                Answer = "@01#CVRRH#La Trama No Esta Completa%";
                return Answer;
            }
            int ls_Filtro_000 = 0;
            ls_Filtro_000 = int.Parse(Campos[0].ToString().Trim());//10 Estacion
            string ls_Filtro_001 = Campos[1].ToString().ToLower().Trim();//d o  s
            string ls_Filtro_002 = Campos[2].ToString().ToLower().Trim();//"20240510";
            string ls_Filtro_003 = Campos[3].ToString().ToLower().Trim();//"20240510";
            bool ldb_Check_agrega_9012_neto = oLib.val_qui_B(Campos[4]);//false,
            decimal ldb_Cons_Red_P3C_P4C = oLib.val_qui_D(Campos[5]);//.65
            decimal ldb_Cons_Red_B = oLib.val_qui_D(Campos[6]);//.23

            DateTime ldt_Fecha1 = oLib.Busca_Fecha_DeString(ls_Filtro_002, "ymd");
            DateTime ldt_Fecha2 = oLib.Busca_Fecha_DeString(ls_Filtro_003, "ymd");
            ldt_Fecha2 = new DateTime(ldt_Fecha2.Year, ldt_Fecha2.Month, ldt_Fecha2.Day, 23, 59, 59);//para incluir las 9038s de tiquetes de hoy
            if (ldt_Fecha1 == cns_FechaNull00)
            {
                Answer = "@01#CVRRH#Error En La Fecha Ini " + ls_Filtro_002 + "%";
                return Answer;
            }
            // The check uses .Date for the same reason as in the detail variant: the 23:59:59 time
            // is already applied.
            if (ldt_Fecha2.Date == cns_FechaNull00)
            {
                Answer = "@01#CVRRH#Error En La Fecha Fin " + ls_Filtro_003 + "%";
                return Answer;
            }
            ty_EVenta lty_R = new ty_EVenta();
            // Same generator call as the same-day detail method, so both reports read identical
            // data.
            lty_R = Genera_Cuadre_VentasXEstacion_Det_Hoy(ldt_Fecha1, ldt_Fecha2, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto, ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            if (lty_R == null)
            {
                Answer = "@01#CVRRH#No Pudo Leer Este Cuadre De Hoy#%";
                return Answer;
            }

            // Only the "R" argument to Pasa_EVenta makes this reply a summary.
            string Source_chain = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                 Pasa_EVenta("R", lty_R);
            Answer = "@00#CVRRH#" + Source_chain + "%";
            return Answer;
        }//fin Lee_Cuadre_VentasXEstCorteRes_Hoy 


        #endregion fin proceso  Ventas  resumen   hoy

        #region proceso  Ventas   Detalle-- OLD

        /// <summary>
        /// Lee Cuadre En Formato Detalle
        /// </summary>
        public string Lee_Cuadre_VentasXEstCorteDet(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Single-date request with six fields: station, mode, date, flag and two decimals,
            // e.g. "10|d|20240510|false|.65|.23".
            string Answer = "@01#CVD#No Pudo Leer Cuadre De Efectivo%";

            DateTime cns_FechaNull00 = new DateTime(1900, 1, 1);
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            var Usuario = ii_EEntrada.Usuario;
            var Estacion = ii_EEntrada.Estacion;
            string Data = ii_EEntrada.Data.ToString().Trim();

            string[] Campos = Data.Split(new Char[] { '|' });
            int qFilas = Campos.Length;

            // A six-field check, unlike the seven fields of the range methods. The error replies
            // here carry the tag Genera_Cuadre_VentasXEstacion_Det instead of CVD.
            if (qFilas != 6)
            {
                Answer = "@01#Genera_Cuadre_VentasXEstacion_Det#La Trama No Esta Completa%";
                return Answer;
            }
            int ls_Filtro_000 = 0;
            // A non-numeric station field throws from int.Parse and is not caught here.
            ls_Filtro_000 = int.Parse(Campos[0].ToString().Trim());//10 Estacion
            string ls_Filtro_001 = Campos[1].ToString().ToLower().Trim();
            string ls_Filtro_002 = Campos[2].ToString().ToLower().Trim();//"20240510";
            bool ldb_Check_agrega_9012_neto = oLib.val_qui_B(Campos[3]);//false,
            decimal ldb_Cons_Red_P3C_P4C = oLib.val_qui_D(Campos[4]);//.65
            decimal ldb_Cons_Red_B = oLib.val_qui_D(Campos[5]);//.23

            // There is only one date, read year-month-day. It is passed as-is to either closing
            // reader.
            DateTime ldt_Fecha1 = oLib.Busca_Fecha_DeString(ls_Filtro_002, "ymd");
            if (ldt_Fecha1 == cns_FechaNull00)
            {
                Answer = "@01#Genera_Cuadre_VentasXEstacion_Det#Error En La Fecha Fin " + ls_Filtro_002 + "%";
                return Answer;
            }
            ty_EVenta lty_R = new ty_EVenta();
            // Mode "d" reads through lee_Cierre_9038aD and mode "s" through lee_Cierre_9038bD. Any
            // other mode leaves lty_R as the empty ty_EVenta created above, which is not null, so
            // it passes the null check and is formatted as it is.
            if (ls_Filtro_001 == "d")
            {
                lty_R = lee_Cierre_9038aD(ldt_Fecha1, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto,
                                                                                ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            }
            if (ls_Filtro_001 == "s")
            {
                lty_R = lee_Cierre_9038bD(ldt_Fecha1, Estacion, ls_Filtro_000, ldb_Check_agrega_9012_neto,
                                                                                ldb_Cons_Red_P3C_P4C, ldb_Cons_Red_B);
            }


            // This check only catches a null returned by one of the two readers.
            if (lty_R == null)
            {
                Answer = "@01#CVD#No Pudo Leer Este Cuadre#%";
                return Answer;
            }

            // Produces "@00#CVD#GN|timestamp" followed by Pasa_EVenta("D", ...) and "%".
            string Source_chain = "GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                 Pasa_EVenta("D", lty_R);
            Answer = "@00#CVD#" + Source_chain + "%";
            return Answer;
        }//fin Lee_Cuadre_VentasXEstCorteDet 
        #endregion fin proceso  Ventas   Detalle-- OLD

        #region reporte resumen quiniela y juegos de 9023  

        /// <summary>
        /// Reads the first row returned by LReg9023a_Det for the company, station and date. It
        /// copies 28 amount columns into the ref parameters, each divided by 100, so a stored 1250
        /// becomes 12.50. It returns true once that row is copied and false when there are no rows
        /// or any exception occurs. The ref parameters are never reset, so on false they keep the
        /// caller's values or those already copied.
        /// </summary>
        public bool lee_reg9023a_Det(string ii_Estacion,
                        DateTime ii_Fecha,
                        ref decimal rr_p_rifero_quiniela_9023a,
                        ref decimal rr_p_rifero_pale_9023a,
                        ref decimal rr_p_rifero_tripleta_9023a,
                        ref decimal rr_p_rifero_td_9023a,
                        ref decimal rr_p_rifero_p3c_9023a,
                        ref decimal rr_p_rifero_p3d_9023a,
                        ref decimal rr_p_rifero_p4c_9023a,
                        ref decimal rr_p_rifero_p4d_9023a,
                        ref decimal rr_p_rifero_combinado_9023a,
                        ref decimal rr_p_rifero_pd_9023a,
                        ref decimal rr_p_rifero_L04_9023a,
                        ref decimal rr_p_rifero_L05_9023a,
                        ref decimal rr_p_rifero_L06_9023a,
                        ref decimal rr_p_rifero_L07_9023a,
                        ref decimal rr_p_rifero_L08_9023a,
                        ref decimal rr_p_rifero_s6_9023a,
                        ref decimal rr_p_rifero_cc_9023a,
                        ref decimal rr_p_rifero_jp_9023a,
                        ref decimal rr_p_rifero_q_e_9023a,
                        ref decimal rr_p_rifero_p_e_9023a,
                        ref decimal rr_p_rifero_pd_e_9023a,
                        ref decimal rr_p_rifero_t_e_9023a,
                        ref decimal rr_p_rifero_td_e_9023a,
                        ref decimal rr_p_rifero_b_e_9023a,
                        ref decimal rr_p_rifero_s_e_9023a,
                        ref decimal rr_p_rifero_bm_9023a,
                        ref decimal rr_p_rifero_bc_9023a,
                        ref decimal rr_p_rifero_bi_9023a
                        )
        {
            // The three "?" placeholders are bound by position. OleDb ignores the "@" names, so
            // the AddWithValue calls below must stay in company, station, date order.
            string Query_Str = " LReg9023a_Det ?,?,?";

            // The DataTable is named through Lee_DTName and filled by the adapter below.
            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));
            try
            {
                // A new connection is opened for each call and disposed when the using block ends,
                // even when returning from inside it.
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {
                        sqlConnection.Open();
                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        // A null company or station is sent as an empty string rather than as a
                        // null parameter.
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // Only the date is sent, as "yyyy/MM/dd", so the time part of ii_Fecha has
                        // no effect.
                        sqlCommand.Parameters.AddWithValue("@Fecha", ii_Fecha.ToString("yyyy/MM/dd"));
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // With no rows the method returns false without touching any ref
                        // parameter.
                        if (SourceFil <= 0) return false;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // The unboxing cast succeeds only if the column holds a decimal. A
                            // DBNull or another numeric type throws InvalidCastException, which
                            // the catch turns into false, after the earlier columns were already
                            // assigned.
                            rr_p_rifero_quiniela_9023a = (decimal)oDtSource.Rows[i]["p_rifero_quiniela_9023a"] / 100;
                            rr_p_rifero_pale_9023a = (decimal)oDtSource.Rows[i]["p_rifero_pale_9023a"] / 100;
                            rr_p_rifero_tripleta_9023a = (decimal)oDtSource.Rows[i]["p_rifero_tripleta_9023a"] / 100;
                            rr_p_rifero_td_9023a = (decimal)oDtSource.Rows[i]["p_rifero_td_9023a"] / 100;
                            rr_p_rifero_p3c_9023a = (decimal)oDtSource.Rows[i]["p_rifero_p3c_9023a"] / 100;
                            rr_p_rifero_p3d_9023a = (decimal)oDtSource.Rows[i]["p_rifero_p3d_9023a"] / 100;
                            rr_p_rifero_p4c_9023a = (decimal)oDtSource.Rows[i]["p_rifero_p4c_9023a"] / 100;
                            rr_p_rifero_p4d_9023a = (decimal)oDtSource.Rows[i]["p_rifero_p4d_9023a"] / 100;
                            rr_p_rifero_combinado_9023a = (decimal)oDtSource.Rows[i]["p_rifero_combinado_9023a"] / 100;
                            rr_p_rifero_pd_9023a = (decimal)oDtSource.Rows[i]["p_rifero_pd_9023a"] / 100;
                            rr_p_rifero_L04_9023a = (decimal)oDtSource.Rows[i]["p_rifero_L04_9023a"] / 100;
                            rr_p_rifero_L05_9023a = (decimal)oDtSource.Rows[i]["p_rifero_L05_9023a"] / 100;
                            rr_p_rifero_L06_9023a = (decimal)oDtSource.Rows[i]["p_rifero_L06_9023a"] / 100;
                            rr_p_rifero_L07_9023a = (decimal)oDtSource.Rows[i]["p_rifero_L07_9023a"] / 100;
                            rr_p_rifero_L08_9023a = (decimal)oDtSource.Rows[i]["p_rifero_L08_9023a"] / 100;
                            rr_p_rifero_s6_9023a = (decimal)oDtSource.Rows[i]["p_rifero_s6_9023a"] / 100;
                            rr_p_rifero_cc_9023a = (decimal)oDtSource.Rows[i]["p_rifero_cc_9023a"] / 100;
                            rr_p_rifero_jp_9023a = (decimal)oDtSource.Rows[i]["p_rifero_jp_9023a"] / 100;
                            rr_p_rifero_q_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_q_e_9023a"] / 100;
                            rr_p_rifero_p_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_p_e_9023a"] / 100;
                            rr_p_rifero_pd_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_pd_e_9023a"] / 100;
                            rr_p_rifero_t_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_t_e_9023a"] / 100;
                            rr_p_rifero_td_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_td_e_9023a"] / 100;
                            rr_p_rifero_b_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_b_e_9023a"] / 100;
                            rr_p_rifero_s_e_9023a = (decimal)oDtSource.Rows[i]["p_rifero_s_e_9023a"] / 100;

                            // The bm, bc and bi columns follow the same divide-by-100 rule as the
                            // rest.
                            rr_p_rifero_bm_9023a = (decimal)oDtSource.Rows[i]["p_rifero_bm_9023a"] / 100;
                            rr_p_rifero_bc_9023a = (decimal)oDtSource.Rows[i]["p_rifero_bc_9023a"] / 100;
                            rr_p_rifero_bi_9023a = (decimal)oDtSource.Rows[i]["p_rifero_bi_9023a"] / 100;

                            // Returns inside the first pass of the loop, so only row 0 is read and
                            // any later rows have no effect.
                            return true;
                        }//******fin For    
                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero

            // Reached when an exception was caught; the caller cannot tell this apart from an
            // empty result.
            return false;
        }//fin lee_reg9023a
        #endregion fin reporte resumen quiniela y juegos de 9023
        #region proceso  Ventas   Loteria  tiketes Complementos

        /// <summary>
        /// Retorna el total de las loterias en un tiket
        /// </summary>
        public decimal Lee_Tiket_X_Loteria_Valor(string ii_Estacion,
                                string ii_sec_ticket,
                                string ii_doc_ticket,
                                string ii_Loteria)
        {
            // Inputs are trimmed so padded keys still match. ToString on a null argument throws
            // NullReferenceException here, outside both try blocks, so it reaches the caller.
            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_sec_ticket = ii_sec_ticket.ToString().Trim();
            ii_doc_ticket = ii_doc_ticket.ToString().Trim();
            ii_Loteria = ii_Loteria.ToString().Trim();

            // Five positional placeholders, bound in order: company, station, ticket sequence,
            // ticket document, lottery.
            string Query_Str = " LTiketLotValor ?,?,?,?,?";
            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {

                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        // Only the company gets a "?? \"\"" fallback. The other four values were
                        // already dereferenced by the trimming above.
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion);
                        sqlCommand.Parameters.AddWithValue("@SecTicket", ii_sec_ticket);
                        sqlCommand.Parameters.AddWithValue("@DocTicket", ii_doc_ticket);
                        sqlCommand.Parameters.AddWithValue("@Loteria", ii_Loteria);

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;
                        // With no rows the method skips the sum and falls through to return 0.
                        if (SourceFil > 0)
                        {
                            decimal ResultSumado = 0;
                            decimal Result = 0;
                            for (int i = 0; i < SourceFil; i++)
                            {//inicio for FD_Convert_Ticket_Loteria_Pools
                                // Rows whose Valor is DBNull are skipped. Valor values of 5.00,
                                // DBNull and 2.50 sum to 7.50.
                                if (oDtSource.Rows[i]["Valor"] != null && oDtSource.Rows[i]["Valor"] != DBNull.Value)
                                {
                                    // The cast requires a decimal column. Any other type throws,
                                    // the catch discards the partial sum, and the method returns
                                    // 0.
                                    Result = (decimal)oDtSource.Rows[i]["Valor"];
                                    ResultSumado = ResultSumado + Result;
                                }
                            }//fin for FD_Convert_Ticket_Loteria_Pools
                            // Unlike the readers that stop at the first row, this sums every
                            // returned row.
                            return ResultSumado;
                        }

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero

            // Zero is returned for no rows, for all-null values and for caught failures alike.
            return 0;
        }//fin Lee_Tiket_X_Loteria_Valor

        /// <summary>
        /// Retorna el total ganado de las loterias en un tiket
        /// </summary>
        public decimal Lee_Tiket_X_Loteria_Gano(string ii_Estacion,
                                        string ii_sec_ticket,
                                        string ii_doc_ticket,
                                        string ii_Loteria)
        {
            // Same trimming and null behaviour as Lee_Tiket_X_Loteria_Valor; a null argument
            // throws before the try.
            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_sec_ticket = ii_sec_ticket.ToString().Trim();
            ii_doc_ticket = ii_doc_ticket.ToString().Trim();
            ii_Loteria = ii_Loteria.ToString().Trim();

            // Same five placeholders in the same order as LTiketLotValor, but this procedure
            // yields the won amount.
            string Query_Str = " LTiketLotGano ?,?,?,?,?";
            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {
                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion);
                        sqlCommand.Parameters.AddWithValue("@SecTicket", ii_sec_ticket);
                        sqlCommand.Parameters.AddWithValue("@DocTicket", ii_doc_ticket);
                        sqlCommand.Parameters.AddWithValue("@Loteria", ii_Loteria);

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;
                        // With no rows the method falls through to return 0.
                        if (SourceFil > 0)
                        {
                            decimal ResultSumado = 0;
                            decimal Result = 0;
                            for (int i = 0; i < SourceFil; i++)
                            {//inicio for FD_Convert_Ticket_Loteria_Pools
                                // Sums ValorGanado over every row and skips DBNull. Amounts of 100
                                // and 40 give 140.
                                if (oDtSource.Rows[i]["ValorGanado"] != null && oDtSource.Rows[i]["ValorGanado"] != DBNull.Value)
                                {
                                    // A column type other than decimal throws, and the method then
                                    // returns 0 instead of a partial sum.
                                    Result = (decimal)oDtSource.Rows[i]["ValorGanado"];
                                    ResultSumado = ResultSumado + Result;
                                }

                            }//fin for FD_Convert_Ticket_Loteria_Pools
                            return ResultSumado;
                        }

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero

            // A result of 0 does not show whether the ticket won nothing or the query failed.
            return 0;
        }//fin Lee_Tiket_X_Loteria_Gano
        #endregion fin proceso  Ventas   Loteria  tiketes Complementos

        #region proceso  Ventas   Loteria  tiketes Generales Quiniela Pale Tripleta

        /// <summary>
        /// Lee valor y ganara del tiket general 900 padre 9011
        /// </summary>
        public bool Lee_Tiket_X_Gen_Valor(string ii_Estacion,
                                string ii_sec_ticket,
                                string ii_doc_ticket,
                                ref decimal rr_valor_ticket_9011,
                                ref decimal rr_valor_ganara_9011)// es de 9011
        {
            // Both outputs are zeroed first, so a false result caused by no rows or an early
            // failure leaves them at 0.
            rr_valor_ticket_9011 = 0;
            rr_valor_ganara_9011 = 0;

            // Four positional placeholders: company, station, ticket sequence, ticket document.
            string Query_Str = " LTiketGenValor ?,?,?,?";
            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {
                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        // Null keys are sent as empty strings rather than throwing, unlike the
                        // lottery-level readers above.
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        sqlCommand.Parameters.AddWithValue("@SecTicket", ii_sec_ticket ?? "");
                        sqlCommand.Parameters.AddWithValue("@DocTicket", ii_doc_ticket ?? "");

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // No matching ticket gives false with both outputs at 0.
                        if (SourceFil <= 0) return false;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // Both casts require decimal columns. If the second cast throws, the
                            // ticket value is already set while the winnings stay 0, and the
                            // method returns false.
                            rr_valor_ticket_9011 = (decimal)oDtSource.Rows[i]["valor_ticket_9011"];
                            rr_valor_ganara_9011 = (decimal)oDtSource.Rows[i]["valor_ganara_9011"];
                            // Only the first row is used; any further rows are ignored.
                            return true;
                        }

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero

            return false;
        }//fin Lee_Tiket_X_Gen_Valor Es De 9011

        //para manejar rango de las fechas
        /// <summary>
        /// en la fecha antes si pone 00:00:00 de la fecha 2
        /// </summary>
        public bool lee_quiniela_jugada_total(string ii_Estacion,
                                           DateTime ii_fecha_ini,
                                           DateTime ii_fecha_fin,//para filtrar
                                           int ii_GBanca,
                                           bool ii_Work_Con_900,
                                           decimal ii_FDec,
                                           ref decimal rr_tt_cant,
                                           ref decimal rr_tt_valor)//es del 9012
        {
            // The procedure name is chosen below from the bank group and the 900 flag. It also
            // decides whether a fifth parameter is sent.
            string Query_Str = "";
            bool lb_Con_900 = false;
            // Totals are zeroed before any query, so every false return leaves both at 0.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // 900 mode needs both a listed group (6, 11, 13 or 15) and the flag. For example,
            // group 11 with true uses the _W9 procedure with FDec, while group 11 with false, or
            // group 7 with true, uses the plain one.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == true)
                    {//si es con 900 se cambia el modo porque el que esta trae 900 tiket
                        lb_Con_900 = true;
                    }
                    break;

            }//fin switch

            if (lb_Con_900 == false)
            {
                // The plain procedure takes four positional values: company, station, start, end.
                Query_Str = " LQuiJugadaTotalRes ?,?,?,?";
            }
            else
            {
                //si tiene que trabajar con el 900 tiket
                Query_Str = " LQuiJugadaTotalRes_W9 ?,?,?,?,?";
            }

            // The DataTable is named through Lee_DTName and filled by the adapter below.
            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {

                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // Both bounds are sent with their time of day as "yyyy/MM/dd HH:mm:ss", so
                        // the caller's chosen times decide which records fall in the range.
                        sqlCommand.Parameters.AddWithValue("@FechaIni", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        sqlCommand.Parameters.AddWithValue("@FechaFin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // FDec is appended last so it binds to the fifth placeholder of the _W9
                        // procedure. It is never sent in plain mode, where only four placeholders
                        // exist.
                        if (lb_Con_900 == true)
                        {
                            sqlCommand.Parameters.AddWithValue("@FDec", ii_FDec);
                        }

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // An empty result returns false with both totals at 0.
                        if (SourceFil <= 0) return false;
                        //for FD_SUMA total
                        decimal Resultado999;
                        //inicio for FD_SUMA total
                        Resultado999 = 0;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // Columns are read by position: 0 is the amount and 1 the count. Each
                            // is converted through its text form with decimal.Parse, which works
                            // for any numeric column type.
                            if (oDtSource.Rows[i][0] != null && oDtSource.Rows[i][0] != DBNull.Value)//Valor
                            {
                                // Adding to a total that was reset to 0 means the output equals
                                // this row's amount.
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][0].ToString());
                                rr_tt_valor = rr_tt_valor + Resultado999;
                            }
                            // A DBNull count leaves rr_tt_cant at 0 while the amount may still be
                            // set.
                            if (oDtSource.Rows[i][1] != null && oDtSource.Rows[i][1] != DBNull.Value)//Cantidad
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][1].ToString());
                                rr_tt_cant = rr_tt_cant + Resultado999;
                            }
                            // Returns true after the first row, even if both columns were null.
                            // Later rows are not added, so the "totals" are row 0's values.
                            return true;
                        }//fin for FD_SUMA total

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero


            // Reached only after a caught exception, with the totals at 0 unless a parse failed
            // after one had been set.
            return false;
        }//fin lee_quiniela_jugada_total  

        //fin para manejar rango de las fechas

        /// <summary>
        /// en la fecha antes si pone 00:00:00 de la fecha 2
        /// </summary>
        public bool lee_pale_jugada_total(string ii_Estacion,
                                   DateTime ii_fecha_ini,
                                   DateTime ii_fecha_fin,//para filtrar
                                   int ii_GBanca,
                                   bool ii_Work_Con_900,
                                   decimal ii_FDec,
                                   ref decimal rr_tt_cant,
                                   ref decimal rr_tt_valor)//es del 9012
        {
            // Same layout as lee_quiniela_jugada_total, with the pale procedures.
            string Query_Str = "";
            bool lb_Con_900 = false;
            // Both totals are zeroed before the query, so any false return leaves them at 0.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Same four groups as in lee_quiniela_jugada_total, and 900 mode still needs the flag
            // as well.
            switch (ii_GBanca)
            {
                case 6://todos
                case 11://agencia
                case 13://kiosko
                case 15://principal
                    if (ii_Work_Con_900 == true)
                    {
                        lb_Con_900 = true;
                    }
                    break;
            }//fin switch

            if (lb_Con_900 == false)
            {
                // Four positional values for plain mode: company, station, start, end.
                Query_Str = " LPaleJugadaTotalRes ?,?,?,?";
            }
            else
            {
                //si tiene que trabajar con el 900 tiket
                Query_Str = " LPaleJugadaTotalRes_W9 ?,?,?,?,?";
            }

            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {
                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // Start and end keep their time parts in the "yyyy/MM/dd HH:mm:ss" text.
                        sqlCommand.Parameters.AddWithValue("@FechaIni", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        sqlCommand.Parameters.AddWithValue("@FechaFin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // FDec is bound only in 900 mode, and must stay last for positional
                        // binding.
                        if (lb_Con_900 == true)
                        {
                            sqlCommand.Parameters.AddWithValue("@FDec", ii_FDec);
                        }

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // An empty result returns false with zeroed totals.
                        if (SourceFil <= 0) return false;
                        //inicio for FD_SUMA total
                        decimal Resultado999;
                        Resultado999 = 0;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // Column 0 is the amount and column 1 the count, each parsed from
                            // text. Null columns are skipped and leave their total at 0.
                            if (oDtSource.Rows[i][0] != null && oDtSource.Rows[i][0] != DBNull.Value)//Valor
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][0].ToString());
                                rr_tt_valor = rr_tt_valor + Resultado999;
                            }
                            if (oDtSource.Rows[i][1] != null && oDtSource.Rows[i][1] != DBNull.Value)//Cantidad
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][1].ToString());
                                rr_tt_cant = rr_tt_cant + Resultado999;
                            }
                            // Only the first row is read before returning true.
                            return true;
                        }//fin for FD_SUMA total
                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero


            // Reached only after a caught exception.
            return false;
        }//fin lee_pale_jugada_total       

        /// <summary>
        /// en la fecha antes si pone 00:00:00 de la fecha 2
        /// </summary>
        public bool lee_pd_jugada_total(string ii_Estacion,
                                    DateTime ii_fecha_ini,
                                    DateTime ii_fecha_fin,//para filtrar
                                    int ii_GBanca,
                                    bool ii_Work_Con_900,
                                    decimal ii_FDec,
                                    ref decimal rr_tt_cant,
                                    ref decimal rr_tt_valor)//es del 9012 y 9011
        {
            // Same layout as lee_quiniela_jugada_total, with the LPDJugadaTotalRes procedures.
            string Query_Str = "";
            bool lb_Con_900 = false;
            // Both totals start at 0 so every false return leaves them zeroed.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // 900 mode applies only for groups 6, 11, 13 and 15 with the flag set. Any other group
            // always uses the plain procedure.
            switch (ii_GBanca)
            {
                case 6://todos
                case 11://agencia
                case 13://kiosko
                case 15://principal
                    if (ii_Work_Con_900 == true)
                    {
                        lb_Con_900 = true;
                    }
                    break;
            }//fin switch

            if (lb_Con_900 == false)
            {
                // Four positional values: company, station, start, end.
                Query_Str = " LPDJugadaTotalRes ?,?,?,?";
            }
            else
            {
                //si tiene que trabajar con el 900 tiket
                Query_Str = " LPDJugadaTotalRes_W9 ?,?,?,?,?";
            }

            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {

                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        sqlCommand.Parameters.AddWithValue("@FechaIni", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        sqlCommand.Parameters.AddWithValue("@FechaFin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // FDec is added only when the _W9 procedure was chosen, so the parameter
                        // count always matches the placeholders.
                        if (lb_Con_900 == true)
                        {
                            sqlCommand.Parameters.AddWithValue("@FDec", ii_FDec);
                        }

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // No rows gives false and zero totals.
                        if (SourceFil <= 0) return false;
                        //inicio for FD_SUMA total
                        decimal Resultado999;
                        Resultado999 = 0;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // Reads column 0 as the amount and column 1 as the count, skipping
                            // nulls and parsing each from text.
                            if (oDtSource.Rows[i][0] != null && oDtSource.Rows[i][0] != DBNull.Value)//Valor
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][0].ToString());
                                rr_tt_valor = rr_tt_valor + Resultado999;
                            }
                            if (oDtSource.Rows[i][1] != null && oDtSource.Rows[i][1] != DBNull.Value)//Cantidad
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][1].ToString());
                                rr_tt_cant = rr_tt_cant + Resultado999;
                            }
                            // Returns after the first row, so the outputs are that row's values.
                            return true;
                        }//fin for FD_SUMA total

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero


            // Reached only after a caught exception.
            return false;
        }//fin lee_pd_jugada_total    

        /// <summary>
        /// en la fecha antes si pone 00:00:00 de la fecha 2
        /// </summary>
        public bool lee_tripleta_jugada_total(string ii_Estacion,
                                      DateTime ii_fecha_ini,
                                      DateTime ii_fecha_fin,//para filtrar
                                      int ii_GBanca,
                                      bool ii_Work_Con_900,
                                      decimal ii_FDec,
                                      ref decimal rr_tt_cant,
                                      ref decimal rr_tt_valor)//es del 9012
        {
            // Same layout as lee_quiniela_jugada_total, with the LTriJugadaTotalRes procedures.
            string Query_Str = "";
            bool lb_Con_900 = false;
            // Totals are zeroed up front, so no path returns without setting them.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Groups 6, 11, 13 and 15 switch to 900 mode only when the flag is true.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == true)
                    {//si es con 900 se cambia el modo porque el que esta trae 900 tiket
                        lb_Con_900 = true;
                    }

                    break;

            }//fin switch

            if (lb_Con_900 == false)
            {
                // Four positional values: company, station, start, end.
                Query_Str = " LTriJugadaTotalRes ?,?,?,?";
            }
            else
            {
                //si tiene que trabajar con el 900 tiket
                Query_Str = " LTriJugadaTotalRes_W9  ?,?,?,?,?";
            }

            DataTable oDtSource = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection sqlConnection = new OleDbConnection(MyConnectionString_01))
                {
                    //-------------------------------
                    try
                    {

                        sqlConnection.Open();

                        OleDbCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandText = Query_Str;
                        sqlCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        sqlCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        sqlCommand.Parameters.AddWithValue("@FechaIni", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        sqlCommand.Parameters.AddWithValue("@FechaFin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // FDec is bound only in 900 mode, in the last position.
                        if (lb_Con_900 == true)
                        {
                            sqlCommand.Parameters.AddWithValue("@FDec", ii_FDec);
                        }

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = sqlCommand;
                        dataAdapter.Fill(oDtSource);
                        long SourceFil = oDtSource.Rows.Count;

                        // Empty results give false with zero totals.
                        if (SourceFil <= 0) return false;
                        //for FD_SUMA total
                        decimal Resultado999;
                        //inicio for FD_SUMA total
                        Resultado999 = 0;
                        for (int i = 0; i < SourceFil; i++)
                        {
                            // Column 0 is summed into the amount and column 1 into the count, both
                            // parsed from text. A null column is skipped.
                            if (oDtSource.Rows[i][0] != null && oDtSource.Rows[i][0] != DBNull.Value)//Valor
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][0].ToString());
                                rr_tt_valor = rr_tt_valor + Resultado999;
                            }
                            if (oDtSource.Rows[i][1] != null && oDtSource.Rows[i][1] != DBNull.Value)//Cantidad
                            {
                                Resultado999 = decimal.Parse(oDtSource.Rows[i][1].ToString());
                                rr_tt_cant = rr_tt_cant + Resultado999;
                            }
                            // True after the first row; any other rows are not included.
                            return true;
                        }//fin for FD_SUMA total

                    }//fin try
                    catch (Exception)
                    {
                    }//fin catch primero
                }//fin using2
            }//fin try
            catch (Exception)
            {
            }//fin catch primero

            // Reached only when an exception was caught inside the try blocks.
            return false;
        }//fin lee_tripleta_jugada_total

        #endregion fin proceso  Ventas   Loteria  tiketes Generales Quiniela Pale Tripleta
        #endregion fin Reportes de Cuadres de efectivo
    }//fin clase
}
