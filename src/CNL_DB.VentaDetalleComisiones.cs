/*
 * Sales and commission figures are read through stored procedures over one OLE DB connection built
 * from MyConnectionString_01, and every query is scoped by MyCompania.
 * lee_total_ticket_vendidoDet_New first fetches the sales rows for a station and date range. It
 * then fetches a ticket count. Next it walks the sales rows, reloading commission percentages
 * whenever the bank group and group pair changes, and sums amounts and commissions per play type
 * into one ty_EVentaDet. lee_Comisiones reads a single row of commission settings into a
 * ty_EComision. Both methods catch their exceptions and return an empty or partly filled object
 * instead of throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using System.Runtime.Serialization.Json;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Builds the result in stages: it picks the sales procedure from ii_GBanca and
        /// ii_Work_Con_900 and fills dr1. If that returns no rows it stops early. Otherwise it
        /// reads the ticket count into Cant and loops over dr1. For each row it adds the amount,
        /// plus amount * percentage / 100, to the fields for that row's play type. The percentage
        /// comes from the commission row of the row's bank group and group.
        /// </summary>
        public ty_EVentaDet lee_total_ticket_vendidoDet_New(string ii_Tipo, string ii_Estacion, DateTime ii_Fecha_Ini,
                                                            DateTime ii_Fecha_Fin, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec)
        {
            string l_Stmt;
            long l_l;
            long l_l1;
            // Set only when the _W9 procedure is chosen, and it decides whether ii_FDec is bound
            // as a fifth parameter. The number of bound parameters must match the five
            // placeholders of that statement, or the four of every other statement.
            bool l_Con_FDec = false;


            // lr_Pool holds only the percentages of the current bank group and group pair and is
            // replaced at each change of pair. lr_Pool_Tot is the accumulator that is returned.
            ty_EVentaDet lr_Pool;
            ty_EVentaDet lr_Pool_Tot;

            lr_Pool = new ty_EVentaDet();
            lr_Pool_Tot = new ty_EVentaDet();
            l_Stmt = "";

            string tipo_data = "";
            // Only an exact, case-sensitive "H" adds the suffix, so "H" yields
            // "LJugadaXTjGbGlTe_H" and "LTotalVentaCant_H". A lowercase "h" or any other value
            // yields the plain names. The commission lookup procedure never gets the suffix.
            if (ii_Tipo == "H")
            {
                tipo_data = "_" + ii_Tipo;
            }

            // Only groups 6, 11, 13 and 15 with ii_Work_Con_900 true use the _W9 procedure. For
            // example, group 11 with the flag true and ii_Tipo "H" gives " EXEC
            // LJugadaXTjGbGlTe_W9_H ?,?,?,?,?". Group 11 with the flag false, or group 7 with
            // either flag, gives the four-placeholder statement.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == true)
                    {
                        l_Stmt = " EXEC LJugadaXTjGbGlTe_W9" + tipo_data + " ?,?,?,?,?";
                        l_Con_FDec = true;
                    }
                    else
                    {
                        l_Stmt = " EXEC LJugadaXTjGbGlTe" + tipo_data + " ?,?,?,?";
                    }
                    break;
                default:
                    l_Stmt = " EXEC LJugadaXTjGbGlTe" + tipo_data + " ?,?,?,?";
                    break;
            }


            // dr1 keeps the sales rows for the whole loop, while dr2 is reused for the count and
            // for each commission lookup.
            DataTable dr1 = new DataTable(Lee_DTName("DT01"));
            DataTable dr2 = new DataTable(Lee_DTName("DT02"));

            int l_timeout;
            // The configured timeout is applied only when it exceeds MyTimeOut_Defect. For
            // example, 120 against a default of 30 sets 120, while 20 leaves the command's own
            // default in place. The same command object carries this timeout into every later
            // query.
            l_timeout = Lee_conf_TimeOutXTipo("GCD");

            try
            {
                // The using block closes the connection on every exit path, including the early
                // returns inside it.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbCommand comando = conn.CreateCommand();
                        comando.CommandText = l_Stmt;
                        // OLE DB binds "?" placeholders by position, so the parameters must be
                        // added in this order: company, station, start, end, then FDec if present.
                        // A null company or station is sent as an empty string. Dates are sent as
                        // strings in the form "yyyy/MM/dd HH:mm:ss", not as date values.
                        comando.Parameters.AddWithValue("?", MyCompania ?? "");
                        comando.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        comando.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        comando.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (l_Con_FDec)
                            comando.Parameters.AddWithValue("?", ii_FDec);
                        if (l_timeout > MyTimeOut_Defect)
                            comando.CommandTimeout = l_timeout;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = comando;
                        da.Fill(dr1);
                        l_l = dr1.Rows.Count;

                        // With no sales rows, the fresh accumulator is returned without running
                        // the count query, so Cant is left at its initial value.
                        if (l_l <= 0)
                            return lr_Pool_Tot;

                        try
                        {

                            // The count query reuses the same command, so the earlier parameters
                            // must be cleared. Otherwise the four or five old values would stay
                            // bound ahead of the new ones.
                            l_Stmt = " EXEC LTotalVentaCant" + tipo_data + " ?,?,?,?";
                            // A new table is needed because DataAdapter.Fill appends to an
                            // existing table, and stale rows from an earlier query would be read
                            // as row 0.
                            dr2 = new DataTable(Lee_DTName("DT02"));
                            da = new OleDbDataAdapter();

                            comando.CommandText = l_Stmt;
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("?", MyCompania ?? "");
                            comando.Parameters.AddWithValue("?", ii_Estacion ?? "");
                            comando.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                            comando.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                            da.SelectCommand = comando;
                            da.Fill(dr2);
                            l_l1 = dr2.Rows.Count;
                            if (l_l1 > 0)
                            {
                                // Only the first row's "Cant" is used. An empty or non-numeric
                                // value makes long.Parse throw, which reaches the catch below and
                                // discards everything.
                                lr_Pool_Tot.Cant = long.Parse(dr2.Rows[0]["Cant"].ToString().Trim());
                            }


                            string l_Tipo;
                            string l_grupo_banca_9007;
                            string l_grupo_9007;
                            string l_tipo_jugada;
                            decimal l_Mon;


                            l_Mon = 0;
                            string l_grupo_banca_9007_antes;
                            string l_grupo_antes;

                            // Both trackers start as empty strings, so the first row triggers a
                            // lookup unless both of its group values are empty after trimming. In
                            // that case lr_Pool keeps whatever its initial object holds.
                            l_grupo_banca_9007_antes = "";
                            l_grupo_antes = "";
                            // Rows are processed in the order the procedure returns them; l_l is
                            // the row count captured after the first fill.
                            for (int i = 0; i < l_l; i++)
                            {
                                // Tipo and tipo_jugada are lowercased and the group values
                                // uppercased, so later comparisons ignore case. The amount is read
                                // by position, as column 4, the fifth column, so the procedure
                                // must keep it there. decimal.Parse uses the current culture, and
                                // a failure jumps to the catch that empties the result.
                                l_Tipo = dr1.Rows[i]["Tipo"].ToString().Trim().ToLower();
                                l_grupo_banca_9007 = dr1.Rows[i]["grupo_banca_9003"].ToString().Trim().ToUpper();
                                l_grupo_9007 = dr1.Rows[i]["grupo_9007"].ToString().Trim().ToUpper();
                                l_tipo_jugada = dr1.Rows[i]["tipo_jugada_esp_9007b"].ToString().Trim().ToLower();
                                l_Mon = decimal.Parse(dr1.Rows[i][4].ToString().Trim());


                                // Only a change from the previous row triggers a lookup. Rows of
                                // one pair that are not adjacent cause repeated lookups but still
                                // get the right percentages.
                                if ((l_grupo_banca_9007_antes != l_grupo_banca_9007) ||
                                    (l_grupo_antes != l_grupo_9007))
                                {
                                    // A fresh object is created before the lookup, so that when
                                    // LComiXGbGl returns no row the previous pair's percentages
                                    // are not carried into this pair.
                                    lr_Pool = new ty_EVentaDet();
                                    l_grupo_banca_9007_antes = l_grupo_banca_9007;
                                    l_grupo_antes = l_grupo_9007;

                                    // The lookup takes company, bank group and group in that
                                    // order, and the parameters are cleared first for the same
                                    // reason as the count query.
                                    l_Stmt = " EXEC LComiXGbGl ?,?,?";
                                    dr2 = new DataTable(Lee_DTName("DT02"));
                                    da = new OleDbDataAdapter();

                                    comando.CommandText = l_Stmt;
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("?", MyCompania ?? "");
                                    comando.Parameters.AddWithValue("?", l_grupo_banca_9007);
                                    comando.Parameters.AddWithValue("?", l_grupo_9007);
                                    da.SelectCommand = comando;
                                    da.Fill(dr2);
                                    l_l1 = dr2.Rows.Count;
                                    if (l_l1 > 0)
                                    {
                                        // Every percentage comes from the first returned row, and
                                        // any missing column or unparsable value throws into the
                                        // catch below.
                                        lr_Pool.pc_q = decimal.Parse(dr2.Rows[0]["p_ventas_quiniela_9007e"].ToString().Trim());
                                        lr_Pool.pc_p = decimal.Parse(dr2.Rows[0]["p_ventas_pale_9007e"].ToString().Trim());
                                        lr_Pool.pc_t = decimal.Parse(dr2.Rows[0]["p_ventas_tripleta_9007e"].ToString().Trim());
                                        lr_Pool.pc_td = decimal.Parse(dr2.Rows[0]["p_ventas_td_9007e"].ToString().Trim());
                                        lr_Pool.pc_p3c = decimal.Parse(dr2.Rows[0]["p_ventas_p3c_9007e"].ToString().Trim());
                                        lr_Pool.pc_p3d = decimal.Parse(dr2.Rows[0]["p_ventas_p3d_9007e"].ToString().Trim());
                                        lr_Pool.pc_p4c = decimal.Parse(dr2.Rows[0]["p_ventas_p4c_9007e"].ToString().Trim());
                                        lr_Pool.pc_p4d = decimal.Parse(dr2.Rows[0]["p_ventas_p4d_9007e"].ToString().Trim());
                                        lr_Pool.pc_cd = decimal.Parse(dr2.Rows[0]["p_ventas_combinado_9007e"].ToString().Trim());
                                        lr_Pool.pc_pd = decimal.Parse(dr2.Rows[0]["p_ventas_pd_9007e"].ToString().Trim());
                                        lr_Pool.pc_l4 = decimal.Parse(dr2.Rows[0]["p_ventas_L04_9007e"].ToString().Trim());
                                        lr_Pool.pc_l5 = decimal.Parse(dr2.Rows[0]["p_ventas_L05_9007e"].ToString().Trim());
                                        lr_Pool.pc_l6 = decimal.Parse(dr2.Rows[0]["p_ventas_L06_9007e"].ToString().Trim());
                                        lr_Pool.pc_l7 = decimal.Parse(dr2.Rows[0]["p_ventas_L07_9007e"].ToString().Trim());
                                        lr_Pool.pc_l8 = decimal.Parse(dr2.Rows[0]["p_ventas_L08_9007e"].ToString().Trim());
                                        lr_Pool.pc_s6 = decimal.Parse(dr2.Rows[0]["p_ventas_s6_9007e"].ToString().Trim());
                                        lr_Pool.pc_cc = decimal.Parse(dr2.Rows[0]["p_ventas_cc_9007e"].ToString().Trim());
                                        lr_Pool.pc_jp = decimal.Parse(dr2.Rows[0]["p_ventas_jp_9007e"].ToString().Trim());

                                        lr_Pool.pc_qe = decimal.Parse(dr2.Rows[0]["p_ventas_q_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_pe = decimal.Parse(dr2.Rows[0]["p_ventas_p_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_pde = decimal.Parse(dr2.Rows[0]["p_ventas_pd_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_te = decimal.Parse(dr2.Rows[0]["p_ventas_t_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_tde = decimal.Parse(dr2.Rows[0]["p_ventas_td_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_be = decimal.Parse(dr2.Rows[0]["p_ventas_b_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_se = decimal.Parse(dr2.Rows[0]["p_ventas_s_e_9007e"].ToString().Trim());
                                        lr_Pool.pc_bm = decimal.Parse(dr2.Rows[0]["p_ventas_bm_9007e"].ToString().Trim());
                                        lr_Pool.pc_bc = decimal.Parse(dr2.Rows[0]["p_ventas_bc_9007e"].ToString().Trim());
                                        lr_Pool.pc_bi = decimal.Parse(dr2.Rows[0]["p_ventas_bi_9007e"].ToString().Trim());

                                        lr_Pool.porce_de_pago = decimal.Parse(dr2.Rows[0]["porce_pago_9007e"].ToString().Trim());

                                        // These two values are stored directly on the total,
                                        // divided by 100, so 1500 becomes 15. They are overwritten
                                        // at every change of pair, so the result carries the
                                        // values of the last pair that was looked up.
                                        lr_Pool_Tot.imp_comi_venta = decimal.Parse(dr2.Rows[0]["imp_comi_venta_9007e"].ToString().Trim()) / 100;
                                        lr_Pool_Tot.imp_comi_pago = decimal.Parse(dr2.Rows[0]["imp_comi_pago_9007e"].ToString().Trim()) / 100;
                                    }
                                }

                                // For each row, the amount is added to the type's field and amount
                                // * pct / 100 to its c_ field. The pc_ field on the total is
                                // overwritten with the current pair's percentage. For example, q
                                // rows of 200 at 10 and then 100 at 5 give q 300, c_q 25 and pc_q
                                // 5, the last pair's rate. A Tipo not listed here is skipped
                                // without error.
                                switch (l_Tipo.ToLower().Trim())
                                {
                                    // Plays of type "q" are split by tipo_jugada: "qr" goes to qr
                                    // and "p3" goes to p1, and all others go to q. All three use
                                    // the pair's pc_q.
                                    case "q":
                                        if (l_tipo_jugada != "qr")
                                        {
                                            if (l_tipo_jugada != "p3")
                                            {
                                                lr_Pool_Tot.q += l_Mon;
                                                lr_Pool_Tot.pc_q = lr_Pool.pc_q;
                                                lr_Pool_Tot.c_q += l_Mon * lr_Pool_Tot.pc_q / 100;
                                            }
                                            else
                                            {
                                                lr_Pool_Tot.p1 += l_Mon;
                                                lr_Pool_Tot.pc_p1 = lr_Pool.pc_q;
                                                lr_Pool_Tot.c_p1 += l_Mon * lr_Pool_Tot.pc_p1 / 100;
                                            }
                                        }
                                        else
                                        {
                                            lr_Pool_Tot.qr += l_Mon;
                                            lr_Pool_Tot.pc_qr = lr_Pool.pc_q;
                                            lr_Pool_Tot.c_qr += l_Mon * lr_Pool_Tot.pc_qr / 100;
                                        }
                                        break;

                                    // Plays of type "p" are split by tipo_jugada: "sp" goes to sp,
                                    // "p3" to p2 and "dc" to dc, and all others go to p. All four
                                    // use the pair's pc_p.
                                    case "p":
                                        if (l_tipo_jugada != "sp")
                                        {
                                            if (l_tipo_jugada != "p3")
                                            {
                                                if (l_tipo_jugada == "dc")
                                                {
                                                    lr_Pool_Tot.dc += l_Mon;
                                                    lr_Pool_Tot.pc_dc = lr_Pool.pc_p;
                                                    lr_Pool_Tot.c_dc += l_Mon * lr_Pool_Tot.pc_dc / 100;
                                                }
                                                else
                                                {
                                                    lr_Pool_Tot.p += l_Mon;
                                                    lr_Pool_Tot.pc_p = lr_Pool.pc_p;
                                                    lr_Pool_Tot.c_p += l_Mon * lr_Pool_Tot.pc_p / 100;
                                                }
                                            }
                                            else
                                            {
                                                lr_Pool_Tot.p2 += l_Mon;
                                                lr_Pool_Tot.pc_p2 = lr_Pool.pc_p;
                                                lr_Pool_Tot.c_p2 += l_Mon * lr_Pool_Tot.pc_p2 / 100;
                                            }
                                        }
                                        else
                                        {
                                            lr_Pool_Tot.sp += l_Mon;
                                            lr_Pool_Tot.pc_sp = lr_Pool.pc_p;
                                            lr_Pool_Tot.c_sp += l_Mon * lr_Pool_Tot.pc_sp / 100;
                                        }
                                        break;
                                    // Plays of type "t" with tipo_jugada "p3" go to p3, and all
                                    // others go to t. Both use the pair's pc_t.
                                    case "t":
                                        if (l_tipo_jugada != "p3")
                                        {
                                            lr_Pool_Tot.t += l_Mon;
                                            lr_Pool_Tot.pc_t = lr_Pool.pc_t;
                                            lr_Pool_Tot.c_t += l_Mon * lr_Pool_Tot.pc_t / 100;
                                        }
                                        else
                                        {
                                            lr_Pool_Tot.p3 += l_Mon;
                                            lr_Pool_Tot.pc_p3 = lr_Pool.pc_t;
                                            lr_Pool_Tot.c_p3 += l_Mon * lr_Pool_Tot.pc_p3 / 100;
                                        }
                                        break;
                                    // From here on, each type maps to the same-named amount field
                                    // and the same-named pc_ percentage, with no split by
                                    // tipo_jugada.
                                    case "td":
                                        lr_Pool_Tot.td += l_Mon;
                                        lr_Pool_Tot.pc_td = lr_Pool.pc_td;
                                        lr_Pool_Tot.c_td += l_Mon * lr_Pool_Tot.pc_td / 100;
                                        break;
                                    case "p3c":
                                        lr_Pool_Tot.p3c += l_Mon;
                                        lr_Pool_Tot.pc_p3c = lr_Pool.pc_p3c;
                                        lr_Pool_Tot.c_p3c += l_Mon * lr_Pool_Tot.pc_p3c / 100;
                                        break;
                                    case "p3d":
                                        lr_Pool_Tot.p3d += l_Mon;
                                        lr_Pool_Tot.pc_p3d = lr_Pool.pc_p3d;
                                        lr_Pool_Tot.c_p3d += l_Mon * lr_Pool_Tot.pc_p3d / 100;
                                        break;
                                    case "p4c":
                                        lr_Pool_Tot.p4c += l_Mon;
                                        lr_Pool_Tot.pc_p4c = lr_Pool.pc_p4c;
                                        lr_Pool_Tot.c_p4c += l_Mon * lr_Pool_Tot.pc_p4c / 100;
                                        break;
                                    case "p4d":
                                        lr_Pool_Tot.p4d += l_Mon;
                                        lr_Pool_Tot.pc_p4d = lr_Pool.pc_p4d;
                                        lr_Pool_Tot.c_p4d += l_Mon * lr_Pool_Tot.pc_p4d / 100;
                                        break;
                                    case "cd":
                                        lr_Pool_Tot.cd += l_Mon;
                                        lr_Pool_Tot.pc_cd = lr_Pool.pc_cd;
                                        lr_Pool_Tot.c_cd += l_Mon * lr_Pool_Tot.pc_cd / 100;
                                        break;
                                    case "pd":
                                        lr_Pool_Tot.pd += l_Mon;
                                        lr_Pool_Tot.pc_pd = lr_Pool.pc_pd;
                                        lr_Pool_Tot.c_pd += l_Mon * lr_Pool_Tot.pc_pd / 100;
                                        break;
                                    case "l4":
                                        lr_Pool_Tot.l4 += l_Mon;
                                        lr_Pool_Tot.pc_l4 = lr_Pool.pc_l4;
                                        lr_Pool_Tot.c_l4 += l_Mon * lr_Pool_Tot.pc_l4 / 100;
                                        break;
                                    case "l5":
                                        lr_Pool_Tot.l5 += l_Mon;
                                        lr_Pool_Tot.pc_l5 = lr_Pool.pc_l5;
                                        lr_Pool_Tot.c_l5 += l_Mon * lr_Pool_Tot.pc_l5 / 100;
                                        break;
                                    case "l6":
                                        lr_Pool_Tot.l6 += l_Mon;
                                        lr_Pool_Tot.pc_l6 = lr_Pool.pc_l6;
                                        lr_Pool_Tot.c_l6 += l_Mon * lr_Pool_Tot.pc_l6 / 100;
                                        break;
                                    case "l7":
                                        lr_Pool_Tot.l7 += l_Mon;
                                        lr_Pool_Tot.pc_l7 = lr_Pool.pc_l7;
                                        lr_Pool_Tot.c_l7 += l_Mon * lr_Pool_Tot.pc_l7 / 100;
                                        break;
                                    case "l8":
                                        lr_Pool_Tot.l8 += l_Mon;
                                        lr_Pool_Tot.pc_l8 = lr_Pool.pc_l8;
                                        lr_Pool_Tot.c_l8 += l_Mon * lr_Pool_Tot.pc_l8 / 100;
                                        break;
                                    case "s6":
                                        lr_Pool_Tot.s6 += l_Mon;
                                        lr_Pool_Tot.pc_s6 = lr_Pool.pc_s6;
                                        lr_Pool_Tot.c_s6 += l_Mon * lr_Pool_Tot.pc_s6 / 100;
                                        break;
                                    case "cc":
                                        lr_Pool_Tot.cc += l_Mon;
                                        lr_Pool_Tot.pc_cc = lr_Pool.pc_cc;
                                        lr_Pool_Tot.c_cc += l_Mon * lr_Pool_Tot.pc_cc / 100;
                                        break;
                                    case "jp":
                                        lr_Pool_Tot.jp += l_Mon;
                                        lr_Pool_Tot.pc_jp = lr_Pool.pc_jp;
                                        lr_Pool_Tot.c_jp += l_Mon * lr_Pool_Tot.pc_jp / 100;
                                        break;
                                    // The types ending in "e" follow the same pattern with their
                                    // own percentages, which were loaded from the *_e_9007e
                                    // columns.
                                    case "qe":
                                        lr_Pool_Tot.qe += l_Mon;
                                        lr_Pool_Tot.pc_qe = lr_Pool.pc_qe;
                                        lr_Pool_Tot.c_qe += l_Mon * lr_Pool_Tot.pc_qe / 100;
                                        break;
                                    case "pe":
                                        lr_Pool_Tot.pe += l_Mon;
                                        lr_Pool_Tot.pc_pe = lr_Pool.pc_pe;
                                        lr_Pool_Tot.c_pe += l_Mon * lr_Pool_Tot.pc_pe / 100;
                                        break;
                                    case "pde":
                                        lr_Pool_Tot.pde += l_Mon;
                                        lr_Pool_Tot.pc_pde = lr_Pool.pc_pde;
                                        lr_Pool_Tot.c_pde += l_Mon * lr_Pool_Tot.pc_pde / 100;
                                        break;
                                    case "te":
                                        lr_Pool_Tot.te += l_Mon;
                                        lr_Pool_Tot.pc_te = lr_Pool.pc_te;
                                        lr_Pool_Tot.c_te += l_Mon * lr_Pool_Tot.pc_te / 100;
                                        break;
                                    case "tde":
                                        lr_Pool_Tot.tde += l_Mon;
                                        lr_Pool_Tot.pc_tde = lr_Pool.pc_tde;
                                        lr_Pool_Tot.c_tde += l_Mon * lr_Pool_Tot.pc_tde / 100;
                                        break;
                                    case "be":
                                        lr_Pool_Tot.be += l_Mon;
                                        lr_Pool_Tot.pc_be = lr_Pool.pc_be;
                                        lr_Pool_Tot.c_be += l_Mon * lr_Pool_Tot.pc_be / 100;
                                        break;
                                    case "se":
                                        lr_Pool_Tot.se += l_Mon;
                                        lr_Pool_Tot.pc_se = lr_Pool.pc_se;
                                        lr_Pool_Tot.c_se += l_Mon * lr_Pool_Tot.pc_se / 100;
                                        break;
                                    case "bm":
                                        lr_Pool_Tot.bm += l_Mon;
                                        lr_Pool_Tot.pc_bm = lr_Pool.pc_bm;
                                        lr_Pool_Tot.c_bm += l_Mon * lr_Pool_Tot.pc_bm / 100;
                                        break;
                                    case "bc":
                                        lr_Pool_Tot.bc += l_Mon;
                                        lr_Pool_Tot.pc_bc = lr_Pool.pc_bc;
                                        lr_Pool_Tot.c_bc += l_Mon * lr_Pool_Tot.pc_bc / 100;
                                        break;
                                    case "bi":
                                        lr_Pool_Tot.bi += l_Mon;
                                        lr_Pool_Tot.pc_bi = lr_Pool.pc_bi;
                                        lr_Pool_Tot.c_bi += l_Mon * lr_Pool_Tot.pc_bi / 100;
                                        break;

                                    // Both "pg" and "pb" add to Pago and comi_pago at
                                    // porce_de_pago, so the two cannot be told apart in the
                                    // result. For example, pg 1000 and pb 500 at 2 give Pago 1500
                                    // and comi_pago 30.
                                    case "pg":
                                        lr_Pool_Tot.Pago += l_Mon;
                                        lr_Pool_Tot.porce_de_pago = lr_Pool.porce_de_pago;
                                        lr_Pool_Tot.comi_pago += l_Mon * lr_Pool_Tot.porce_de_pago / 100;
                                        break;
                                    case "pb":
                                        lr_Pool_Tot.Pago += l_Mon;
                                        lr_Pool_Tot.porce_de_pago = lr_Pool.porce_de_pago;
                                        lr_Pool_Tot.comi_pago += l_Mon * lr_Pool_Tot.porce_de_pago / 100;
                                        break;
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the count, the lookups or the loop discards the
                            // partial totals. The caller then receives an empty object that cannot
                            // be told apart from a range with no sales.
                            lr_Pool_Tot = new ty_EVentaDet();
                            return lr_Pool_Tot;
                        }
                    }
                    catch (Exception ex)
                    {
                        // error SQL
                    }

                }
            }
            catch (Exception ex)
            {
            }

            // Reached after the loop ends normally, or after a swallowed error while opening the
            // connection or filling dr1. In the error case the accumulator is still the fresh one.
            return lr_Pool_Tot;
        }

        /// <summary>
        /// Runs one call of LComision and copies only the first returned row into a ty_EComision.
        /// Any further rows are ignored. It returns a fresh object when there is no row, when a
        /// value fails to parse, or when the query fails.
        /// </summary>
        public ty_EComision lee_Comisiones(string ii_Tipo, string ii_Estacion, DateTime ii_Fecha_Fin)
        {
            ty_EComision lr_Comi = new ty_EComision();

            string l_Stmt;
            // The four placeholders are bound as company, station, end date and type, so the type
            // comes last here, unlike the suffix use in the sales method.
            l_Stmt = " EXEC LComision ?,?,?,?";

            DataTable dr1 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbCommand comando = conn.CreateCommand();
                        comando.CommandText = l_Stmt;
                        comando.Parameters.AddWithValue("?", MyCompania ?? "");
                        comando.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        // Only the end of the period is sent; this procedure takes no start date.
                        // The date is sent as a "yyyy/MM/dd HH:mm:ss" string.
                        comando.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        comando.Parameters.AddWithValue("?", ii_Tipo ?? "");

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = comando;
                        da.Fill(dr1);
                        long l_l = dr1.Rows.Count;

                        // With no row, the untouched new object is returned.
                        if (l_l <= 0)
                            return lr_Comi;

                        try
                        {
                            // LL is the only field kept as text, and it is trimmed.
                            lr_Comi.LL = dr1.Rows[0]["LL"].ToString().Trim();
                            // Most pv fields read the same-named column. The three- and four-digit
                            // ones differ: pvp3c reads "pv3c", pvp3d reads "pv3d", and so on.
                            // Edits must keep these pairings.
                            lr_Comi.pvq = decimal.Parse(dr1.Rows[0]["pvq"].ToString().Trim());
                            lr_Comi.pvp = decimal.Parse(dr1.Rows[0]["pvp"].ToString().Trim());
                            lr_Comi.pvt = decimal.Parse(dr1.Rows[0]["pvt"].ToString().Trim());
                            lr_Comi.pvtd = decimal.Parse(dr1.Rows[0]["pvtd"].ToString().Trim());
                            lr_Comi.pvp3c = decimal.Parse(dr1.Rows[0]["pv3c"].ToString().Trim());
                            lr_Comi.pvp3d = decimal.Parse(dr1.Rows[0]["pv3d"].ToString().Trim());
                            lr_Comi.pvp4c = decimal.Parse(dr1.Rows[0]["pv4c"].ToString().Trim());
                            lr_Comi.pvp4d = decimal.Parse(dr1.Rows[0]["pv4d"].ToString().Trim());
                            lr_Comi.pvcd = decimal.Parse(dr1.Rows[0]["pvcd"].ToString().Trim());
                            lr_Comi.pvpd = decimal.Parse(dr1.Rows[0]["pvpd"].ToString().Trim());

                            lr_Comi.pvl4 = decimal.Parse(dr1.Rows[0]["pvl4"].ToString().Trim());
                            lr_Comi.pvl5 = decimal.Parse(dr1.Rows[0]["pvl5"].ToString().Trim());
                            lr_Comi.pvl6 = decimal.Parse(dr1.Rows[0]["pvl6"].ToString().Trim());
                            lr_Comi.pvl7 = decimal.Parse(dr1.Rows[0]["pvl7"].ToString().Trim());
                            lr_Comi.pvl8 = decimal.Parse(dr1.Rows[0]["pvl8"].ToString().Trim());
                            lr_Comi.pvs6 = decimal.Parse(dr1.Rows[0]["pvs6"].ToString().Trim());
                            lr_Comi.pvcc = decimal.Parse(dr1.Rows[0]["pvcc"].ToString().Trim());
                            lr_Comi.pvjp = decimal.Parse(dr1.Rows[0]["pvjp"].ToString().Trim());

                            lr_Comi.pvqe = decimal.Parse(dr1.Rows[0]["pvqe"].ToString().Trim());
                            lr_Comi.pvpe = decimal.Parse(dr1.Rows[0]["pvpe"].ToString().Trim());
                            lr_Comi.pvpde = decimal.Parse(dr1.Rows[0]["pvpde"].ToString().Trim());
                            lr_Comi.pvte = decimal.Parse(dr1.Rows[0]["pvte"].ToString().Trim());
                            lr_Comi.pvtde = decimal.Parse(dr1.Rows[0]["pvtde"].ToString().Trim());
                            lr_Comi.pvbe = decimal.Parse(dr1.Rows[0]["pvbe"].ToString().Trim());
                            lr_Comi.pvse = decimal.Parse(dr1.Rows[0]["pvse"].ToString().Trim());

                            lr_Comi.pvbm = decimal.Parse(dr1.Rows[0]["pvbm"].ToString().Trim());
                            lr_Comi.pvbc = decimal.Parse(dr1.Rows[0]["pvbc"].ToString().Trim());
                            lr_Comi.pvbi = decimal.Parse(dr1.Rows[0]["pvbi"].ToString().Trim());

                            // The pr fields read same-named columns throughout.
                            lr_Comi.prq = decimal.Parse(dr1.Rows[0]["prq"].ToString().Trim());
                            lr_Comi.prp = decimal.Parse(dr1.Rows[0]["prp"].ToString().Trim());
                            lr_Comi.prt = decimal.Parse(dr1.Rows[0]["prt"].ToString().Trim());
                            lr_Comi.prtd = decimal.Parse(dr1.Rows[0]["prtd"].ToString().Trim());
                            lr_Comi.pr3c = decimal.Parse(dr1.Rows[0]["pr3c"].ToString().Trim());
                            lr_Comi.pr3d = decimal.Parse(dr1.Rows[0]["pr3d"].ToString().Trim());
                            lr_Comi.pr4c = decimal.Parse(dr1.Rows[0]["pr4c"].ToString().Trim());
                            lr_Comi.pr4d = decimal.Parse(dr1.Rows[0]["pr4d"].ToString().Trim());
                            lr_Comi.prcd = decimal.Parse(dr1.Rows[0]["prcd"].ToString().Trim());
                            lr_Comi.prpd = decimal.Parse(dr1.Rows[0]["prpd"].ToString().Trim());

                            lr_Comi.prl4 = decimal.Parse(dr1.Rows[0]["prl4"].ToString().Trim());
                            lr_Comi.prl5 = decimal.Parse(dr1.Rows[0]["prl5"].ToString().Trim());
                            lr_Comi.prl6 = decimal.Parse(dr1.Rows[0]["prl6"].ToString().Trim());
                            lr_Comi.prl7 = decimal.Parse(dr1.Rows[0]["prl7"].ToString().Trim());
                            lr_Comi.prl8 = decimal.Parse(dr1.Rows[0]["prl8"].ToString().Trim());
                            lr_Comi.prs6 = decimal.Parse(dr1.Rows[0]["prs6"].ToString().Trim());
                            lr_Comi.prcc = decimal.Parse(dr1.Rows[0]["prcc"].ToString().Trim());
                            lr_Comi.prjp = decimal.Parse(dr1.Rows[0]["prjp"].ToString().Trim());

                            lr_Comi.prqe = decimal.Parse(dr1.Rows[0]["prqe"].ToString().Trim());
                            lr_Comi.prpe = decimal.Parse(dr1.Rows[0]["prpe"].ToString().Trim());
                            lr_Comi.prpde = decimal.Parse(dr1.Rows[0]["prpde"].ToString().Trim());
                            lr_Comi.prte = decimal.Parse(dr1.Rows[0]["prte"].ToString().Trim());
                            lr_Comi.prtde = decimal.Parse(dr1.Rows[0]["prtde"].ToString().Trim());
                            lr_Comi.prbe = decimal.Parse(dr1.Rows[0]["prbe"].ToString().Trim());
                            lr_Comi.prse = decimal.Parse(dr1.Rows[0]["prse"].ToString().Trim());

                            lr_Comi.prbm = decimal.Parse(dr1.Rows[0]["prbm"].ToString().Trim());
                            lr_Comi.prbc = decimal.Parse(dr1.Rows[0]["prbc"].ToString().Trim());
                            lr_Comi.prbi = decimal.Parse(dr1.Rows[0]["prbi"].ToString().Trim());

                            // pca is read from column "pcb", while the other fields in this group
                            // read their own names.
                            lr_Comi.pre = decimal.Parse(dr1.Rows[0]["pre"].ToString().Trim());
                            lr_Comi.pbo = decimal.Parse(dr1.Rows[0]["pbo"].ToString().Trim());
                            lr_Comi.ppa = decimal.Parse(dr1.Rows[0]["ppa"].ToString().Trim());
                            lr_Comi.ptp = decimal.Parse(dr1.Rows[0]["ptp"].ToString().Trim());
                            lr_Comi.pel = decimal.Parse(dr1.Rows[0]["pel"].ToString().Trim());
                            lr_Comi.pag = decimal.Parse(dr1.Rows[0]["pag"].ToString().Trim());
                            lr_Comi.pca = decimal.Parse(dr1.Rows[0]["pcb"].ToString().Trim());
                            lr_Comi.psg = decimal.Parse(dr1.Rows[0]["psg"].ToString().Trim());

                            // Two fields here read differently named columns: ictp reads "icps"
                            // and icca reads "iccb".
                            lr_Comi.icve = decimal.Parse(dr1.Rows[0]["icve"].ToString().Trim());
                            lr_Comi.icpa = decimal.Parse(dr1.Rows[0]["icpa"].ToString().Trim());
                            lr_Comi.icre = decimal.Parse(dr1.Rows[0]["icre"].ToString().Trim());
                            lr_Comi.icbo = decimal.Parse(dr1.Rows[0]["icbo"].ToString().Trim());
                            lr_Comi.ictp = decimal.Parse(dr1.Rows[0]["icps"].ToString().Trim());
                            lr_Comi.icel = decimal.Parse(dr1.Rows[0]["icel"].ToString().Trim());
                            lr_Comi.icag = decimal.Parse(dr1.Rows[0]["icag"].ToString().Trim());
                            lr_Comi.icca = decimal.Parse(dr1.Rows[0]["iccb"].ToString().Trim());
                            lr_Comi.icsg = decimal.Parse(dr1.Rows[0]["icsg"].ToString().Trim());

                        }
                        catch (Exception ex)
                        {
                            // A parse failure or missing column throws away every field already
                            // set, so a partly filled settings object never reaches the caller.
                            lr_Comi = new ty_EComision();
                        }
                    }
                    catch (Exception ex)
                    {
                        // error SQL
                    }

                }
            }
            catch (Exception ex)
            {
            }

            // Reached on success, after a parse failure or after a swallowed connection or query
            // error. In the failure cases the caller gets a default object that cannot be told
            // apart from an empty result.
            return lr_Comi;
        }
    }

}
