/*
 * Checks each play of a ticket against its configured limits before the ticket is accepted. It
 * answers with an empty string when every play passes, or with the text of the first rejection.
 * Chequea_Jugadas first reads the station-by-lottery maximums and a daily sales cap. It then walks
 * the plays: it confirms the lottery is open and the game is active, applies the per-ticket money
 * maximum through Calcula_MaxJugada, and queries what has already been sold of the same numbers.
 * That row goes to Chequea_Jugadas_Det_N, or to Chequea_Jugadas_Det_CD for combination plays,
 * which take the smallest remaining allowance through Limita and, when a play fits, run the
 * reserving statements the caller prepared. All database work uses the connection string and
 * company held in aa_EVGlobales.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Npgsql;
using Newtonsoft.Json;
namespace TELVADEX
{
    public partial class CNL_TT
    {
        /// <summary>
        /// Returns "" when every play passes; otherwise the first failing check ends the loop and
        /// its text is returned. "MT|" marks a per-ticket maximum and is followed by
        /// lottery|TYPE|numbers| and the allowed amount. "EX|" marks a quantity that is no longer
        /// available. Other texts cover a closed or inactive game, missing setup, the daily sales
        /// cap or an exception message. rr_JugadaAdiExe is only appended to: when it arrives as "",
        /// the first flagged play type goes in without a leading "+".
        /// </summary>
        public string Chequea_Jugadas(int ii_GBanca,
                                    string ii_estacion,
                                    string ii_Grupo_c_numero,
                                    DateTime ii_fecha_real,
                                    DateTime ii_fecha_juego,
                                    ty_EJugada[] ii_AEJugada,
                                    ty_EEstacion ii_EEstacion,
                                    List<ty_ELoteria> ii_LELoteria,
                                    ty_ECGeneral ii_ECGeneral,
                                    List<ty_EGlobales_04GN> ii_LEGlobales_04GN,
                                    string ii_EL_SLoteria,
                                    decimal ii_Valor_Ticket,
                                    ref string rr_JugadaAdiExe)
        {
            // Used for DataTable names and for searches in the in-memory lists: lotteries through
            // Busca_ELoteria, station-lottery rows through Busca_EEstLoteria, and the groups that
            // get the daily sales check through If_EGrupo_04GN.
            CNL_DB cNL_DB = new CNL_DB();

            // Receives the answer of Calcula_MaxJugada for the current play; anything other than
            // "" means the play's amount is above its per-ticket maximum.
            string ls = "";
            // The three maximums of the current play, taken in order from the station record, the
            // lottery record and the station-lottery row. They are zeroed before each play, and a
            // value of 0 turns that control off inside the detail checks.
            decimal ACantMaxNoDisp_01 = 0;
            decimal ACantMaxNoDisp_02 = 0;
            decimal ACantMaxNoDisp_03 = 0;
            // Units requested by the play, which is its amount divided by its unit price: an
            // amount of 50 at a price of 10 asks for 5 units. The detail checks subtract this
            // figure, not the money amount, from the remaining allowance.
            decimal xnume = 0;
            // Built for each play as "lottery|TYPE|numbers|". It prefixes MT| answers and is split
            // on "|" to build the EX| answer.
            string ls_data_t = "";
            // s holds the statement that reads what is already sold of the play (a C..._0 call),
            // and t holds the station reservation statement (AM...XTicket). am holds the group
            // reservation statement. s and t are cleared for every play, but am is set only by the
            // quiniela case and keeps its last text through later plays.
            string s = "";
            string t = "";
            string am = "";
            // Set by the detail check when the day-exception control applied to the play. It is
            // reset before each play and decides whether the play type is added to
            // rr_JugadaAdiExe.
            bool lb_controlar_exepdendia = false;
            ty_EControles ETColocados;
            string[] AGNumero;
            // Lottery code of the previous play. The lottery, its station-lottery row and its
            // per-ticket maximums are looked up again only when the code changes, so consecutive
            // plays of one lottery share one set of lookups.
            string ls_gn_ultimo = "";
            // Game date as a quoted year/month/day literal, pasted into every per-play statement.
            // Sold-amount reads and reservations therefore refer to the game day rather than to
            // the moment of sale.
            string ls2 = "'" + ii_fecha_juego.ToString("yyyy/MM/dd") + "'";
            // Sale time as zero-padded 24-hour text. It is compared as text with each lottery's
            // closing time, so it orders correctly only if hora_cierre_9007 uses the same HH:mm:ss
            // layout.
            string hora_actual = ii_fecha_real.ToString("HH:mm:ss");
            // ELotTMP, AEstLoteria and EG05 carry the current lottery, its station-lottery limits
            // and its per-ticket maximums from play to play; each is replaced when the lottery
            // code changes.
            ty_ELoteria ELotTMP = new ty_ELoteria();
            // Filled below with one row per lottery in ii_EL_SLoteria that has a reg9027 row for
            // this company and station.
            List<ty_EEstLoteria> ALEstLoteria = new List<ty_EEstLoteria>();
            ty_EEstLoteria AEstLoteria = new ty_EEstLoteria();
            ty_EGMaxCant EG05 = new ty_EGMaxCant();

            // Every failure inside reaches the single catch at the end and comes back as the
            // exception message instead of being thrown. This covers connection errors, invalid
            // casts of database values and failing statements.
            try
            {
                DataTable dt01;
                OleDbDataAdapter AdapterNuevo;
                // One connection serves the limits read, the daily sales calls and each per-play
                // sold-amount query. The detail checks open connections of their own for the
                // reservation statements.
                using (OleDbConnection conexion = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    conexion.Open();
                    OleDbCommand commandN = conexion.CreateCommand();
                    // The two ? markers are OleDb positional parameters, so the AddWithValue calls
                    // must follow in the same order; their names play no part. The lottery list is
                    // pasted into IN (...) as text, so ii_EL_SLoteria must already be a valid
                    // comma-separated list of literals. Rows come back ordered by lottery code.
                    s = " select reg9027.*" +
                        "  from reg9027" +
                        "  where compania_9027 = ? and " +
                        "  estacion_9027 = ? and " +
                        "  loteria_9027 in (" + ii_EL_SLoteria + ") order by loteria_9027 ";
                    // Each DataTable is named through Lee_DTName; the table is rebuilt for every
                    // read, so no rows from an earlier statement are mixed in.
                    dt01 = new DataTable(cNL_DB.Lee_DTName("DT01"));
                    commandN.CommandText = s;
                    // Company first and station second, matching the marker order. A null station
                    // is sent as "", which matches only rows stored with an empty station.
                    commandN.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania.ToString());
                    commandN.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    AdapterNuevo = new OleDbDataAdapter();
                    AdapterNuevo.SelectCommand = commandN;
                    AdapterNuevo.Fill(dt01);
                    // commandN is reused for every later statement, and those carry their values
                    // inline. Clearing here keeps the two bound values from being sent along with
                    // them.
                    commandN.Parameters.Clear();
                    long cantReg = dt01.Rows.Count;
                    string lMen = "";
                    // With no rows, a single newly constructed record is added so the daily sales
                    // loop still runs once; its fields hold whatever a new ty_EEstLoteria starts
                    // with.
                    if (cantReg <= 0)
                    {
                        AEstLoteria = new ty_EEstLoteria();
                        ALEstLoteria.Add(AEstLoteria);
                    }
                    else
                    {
                        // Each row becomes one ty_EEstLoteria. These are the station-lottery
                        // maximums that later become the third maximum of every play in that
                        // lottery.
                        for (int i = 0; i < cantReg; i++)
                        {
                            AEstLoteria = new ty_EEstLoteria();
                            // Upper-cased and trimmed so the code matches the normalised codes
                            // used by the later lookups.
                            AEstLoteria.loteria_9007 = dt01.Rows[i]["loteria_9027"].ToString().ToUpper().Trim();
                            // Each direct (decimal) cast throws on a DBNull or on a column of
                            // another type. Nothing here catches it, so the whole check ends
                            // through the outer catch with the exception text.
                            AEstLoteria.cant_max_quini_9027 = (decimal)dt01.Rows[i]["cant_max_quini_9027"];
                            AEstLoteria.valor_max_pale_9027 = (decimal)dt01.Rows[i]["valor_max_pale_9027"];
                            AEstLoteria.valor_max_tri_9027 = (decimal)dt01.Rows[i]["valor_max_tri_9027"];
                            AEstLoteria.valor_max_td_9027 = (decimal)dt01.Rows[i]["valor_max_td_9027"];
                            AEstLoteria.valor_max_p3c_9027 = (decimal)dt01.Rows[i]["valor_max_p3c_9027"];
                            AEstLoteria.valor_max_p3d_9027 = (decimal)dt01.Rows[i]["valor_max_p3d_9027"];
                            AEstLoteria.valor_max_p4c_9027 = (decimal)dt01.Rows[i]["valor_max_p4c_9027"];
                            AEstLoteria.valor_max_p4d_9027 = (decimal)dt01.Rows[i]["valor_max_p4d_9027"];
                            AEstLoteria.valor_max_comb_9027 = (decimal)dt01.Rows[i]["valor_max_comb_9027"];
                            AEstLoteria.valor_max_pd_9027 = (decimal)dt01.Rows[i]["valor_max_pd_9027"];
                            AEstLoteria.valor_max_L04_9027 = (decimal)dt01.Rows[i]["valor_max_L04_9027"];
                            AEstLoteria.valor_max_L05_9027 = (decimal)dt01.Rows[i]["valor_max_L05_9027"];
                            AEstLoteria.valor_max_L06_9027 = (decimal)dt01.Rows[i]["valor_max_L06_9027"];
                            AEstLoteria.valor_max_L07_9027 = (decimal)dt01.Rows[i]["valor_max_L07_9027"];
                            AEstLoteria.valor_max_L08_9027 = (decimal)dt01.Rows[i]["valor_max_L08_9027"];
                            AEstLoteria.valor_max_s6_9027 = (decimal)dt01.Rows[i]["valor_max_s6_9027"];
                            AEstLoteria.valor_max_cc_9027 = (decimal)dt01.Rows[i]["valor_max_cc_9027"];
                            AEstLoteria.valor_max_jp_9027 = (decimal)dt01.Rows[i]["valor_max_jp_9027"];
                            AEstLoteria.valor_max_q_e_9027 = (decimal)dt01.Rows[i]["valor_max_q_e_9027"];
                            AEstLoteria.valor_max_p_e_9027 = (decimal)dt01.Rows[i]["valor_max_p_e_9027"];
                            AEstLoteria.valor_max_pd_e_9027 = (decimal)dt01.Rows[i]["valor_max_pd_e_9027"];
                            AEstLoteria.valor_max_t_e_9027 = (decimal)dt01.Rows[i]["valor_max_t_e_9027"];
                            AEstLoteria.valor_max_td_e_9027 = (decimal)dt01.Rows[i]["valor_max_td_e_9027"];
                            AEstLoteria.valor_max_b_e_9027 = (decimal)dt01.Rows[i]["valor_max_b_e_9027"];
                            // The column valor_max_s_e_9027 is stored in the field that carries
                            // the _P suffix.
                            AEstLoteria.valor_max_s_e_9027_P = (decimal)dt01.Rows[i]["valor_max_s_e_9027"];
                            AEstLoteria.valor_max_bm_9027 = (decimal)dt01.Rows[i]["valor_max_bm_9027"];
                            AEstLoteria.valor_max_bc_9027 = (decimal)dt01.Rows[i]["valor_max_bc_9027"];
                            AEstLoteria.valor_max_bi_9027 = (decimal)dt01.Rows[i]["valor_max_bi_9027"];
                            // Unlike the other columns, the daily cap is read under its own guard.
                            // A missing column, a null or a non-decimal value gives 0, which turns
                            // the daily sales check off for that lottery.
                            try
                            {
                                AEstLoteria.valor_por_dia_9027 = (decimal)dt01.Rows[i]["valor_por_dia_9027"];
                            }
                            catch (Exception)
                            {
                                AEstLoteria.valor_por_dia_9027 = 0;
                            }
                            // The list keeps the order of the query, which is by lottery code.
                            ALEstLoteria.Add(AEstLoteria);
                        }
                    }
                    // recorro el juego por gupos para sacar las VentaxDia
                    foreach (ty_EEstLoteria pELT in ALEstLoteria)
                    {
                        // The new instance is replaced at once by the lookup result. A null result
                        // means the row's lottery is not in ii_LELoteria, and the row is skipped.
                        ty_ELoteria pLT = new ty_ELoteria();
                        pLT = cNL_DB.Busca_ELoteria(pELT.loteria_9007, ii_LELoteria);
                        if (pLT != null)
                        {
                            // Only lotteries whose group is recognised in ii_LEGlobales_04GN get
                            // the daily sales check; all others pass straight through.
                            if (cNL_DB.If_EGrupo_04GN(pLT.grupo_9007, ii_LEGlobales_04GN))
                            {
                                // Reads the day's sales for the station and the lottery's group,
                                // with the text arguments passed through Sql_Texto. When several
                                // lotteries share a group, the same call runs once per lottery
                                // row.
                                s = " LVEst_Lot_XDia '" + Sql_Texto(aa_EVGlobales.Compania) + "','" + Sql_Texto(ii_estacion) + "','" + Sql_Texto(pLT.grupo_9007) + "'";
                                DataTable dt02 = new DataTable(cNL_DB.Lee_DTName("DT02"));
                                commandN.CommandText = s;
                                AdapterNuevo = new OleDbDataAdapter();
                                AdapterNuevo.SelectCommand = commandN;
                                AdapterNuevo.Fill(dt02);
                                // Only the first row is used; any further rows are ignored.
                                long cantReg_DT = dt02.Rows.Count;
                                // With no row returned, the day's sales count as 0, so only the
                                // ticket value is compared with the cap.
                                decimal lnVentaxDia = 0;
                                if (cantReg_DT > 0)
                                {
                                    // A null or non-decimal TVentaXDia throws, and the check ends
                                    // with the exception message.
                                    lnVentaxDia = (decimal)dt02.Rows[0]["TVentaXDia"];
                                }
                                // A cap of 0 or less means there is no daily limit for this
                                // lottery.
                                if (pELT.valor_por_dia_9027 > 0)
                                {
                                    // The whole ticket value is added, not only the plays of this
                                    // lottery. Example: 900 already sold, a ticket of 150 and a
                                    // cap of 1000 give 1050, which is above 1000, so the answer
                                    // reports an excess of 50. A total exactly equal to the cap
                                    // passes.
                                    if (lnVentaxDia + ii_Valor_Ticket > pELT.valor_por_dia_9027)
                                    {
                                        // The excess is printed with the decimal's default
                                        // formatting, followed by the lottery code from the
                                        // reg9027 row.
                                        string cad0 = "  Excede En : " + (lnVentaxDia + ii_Valor_Ticket - pELT.valor_por_dia_9027).ToString() + " La Venta En Esta Loteria :" + pELT.loteria_9007 + ",Llame a La Central";
                                        return cad0;
                                    }
                                }
                            }
                        }
                    }
                    // Plays are checked in array order, and the first rejection returns, so later
                    // plays are never examined. Reservations written by the detail checks for
                    // earlier plays stay in place.
                    int li_cantju = ii_AEJugada.Length;
                    for (int i01 = 0; i01 < li_cantju; ++i01)
                    {
                        // A play with an empty type is skipped before any lookup, so it does not
                        // reach the closing-time check either.
                        if (ii_AEJugada[i01].tipo == "")
                        {
                            continue;
                        }
                        // Runs whenever the lottery differs from the previous play's, and always
                        // for the first play because ls_gn_ultimo starts as "". Any lookup that
                        // finds nothing returns its own message.
                        if (ls_gn_ultimo != ii_AEJugada[i01].loteria)
                        {
                            ls_gn_ultimo = ii_AEJugada[i01].loteria;
                            // The lottery record supplies the closing time, the activation flags,
                            // the lottery-level maximums, the number-to-group list LGN and the
                            // combination type.
                            ELotTMP = cNL_DB.Busca_ELoteria(ii_AEJugada[i01].loteria, ii_LELoteria);
                            if (ELotTMP == null) { return "No Encontro Loteria, En La Pasarela " + ii_AEJugada[i01].loteria; }
                            // Times are compared as text. A sale at "14:05:00" against a closing
                            // time of "14:00:00" gives a positive result, and the lottery counts
                            // as closed. A sale exactly at the closing time still passes.
                            int cls = hora_actual.CompareTo(ELotTMP.hora_cierre_9007);
                            if (cls > 0)
                            {
                                return "La Loteria ( " + ELotTMP.loteria_9007 + " ) Ya Esta Cerrada, En La Pasarela";
                            }
                            // Searches the rows loaded from reg9027 above. A ticket lottery with
                            // no row for this station ends the check with the "No Encontro
                            // Loteria" text.
                            AEstLoteria = cNL_DB.Busca_EEstLoteria(ii_AEJugada[i01].loteria, ALEstLoteria);
                            if (AEstLoteria == null) { return "No Encontro Loteria, En La Pasarela " + ii_AEJugada[i01].loteria; }
                            // Per-ticket maximums for the lottery, taken from
                            // ii_ECGeneral.LEGMaxCant; each game type then reads its own field
                            // from EG05.
                            EG05 = Busca_EGMaxCant(ii_AEJugada[i01].loteria, ii_ECGeneral);
                            if (EG05 == null) { return "No Encontro Maxima Jugada X Ticket, En La Pasarela " + ii_AEJugada[i01].loteria; }
                        }
                        // Everything that belongs to one play is cleared here. An s still at ""
                        // after the switch then marks a play with no sold-amount query, which is
                        // what the skip below relies on.
                        s = ""; t = "";
                        ACantMaxNoDisp_01 = 0;
                        ACantMaxNoDisp_02 = 0;
                        ACantMaxNoDisp_03 = 0;
                        ls = "";
                        ls_data_t = "";
                        try
                        {
                            // A unit price of 0 makes the division throw DivideByZeroException.
                            // That is caught and gives 0 units, so such a play asks for nothing
                            // and fits whenever the remaining allowance is not negative.
                            xnume = ii_AEJugada[i01].valor / ii_AEJugada[i01].precio;
                        }
                        catch (Exception) { xnume = 0; }
                        // Cleared per play so that a flag raised for an earlier play does not add
                        // this play's type to rr_JugadaAdiExe.
                        lb_controlar_exepdendia = false;
                        // Labels are matched exactly, including letter case. Every numbered game
                        // follows the same steps: both activation flags must be non-empty, each
                        // number is mapped to its group, and ls_data_t is built. Then the
                        // per-ticket money maximum is checked, the three maximums are chosen, the
                        // groups are sorted, and the reservation and sold-amount statements are
                        // built.
                        switch (ii_AEJugada[i01].tipo)
                        {
                            // Quiniela: one number. Its three maximums come from the
                            // cant_max_quini fields, while every other game reads valor_max
                            // fields.
                            case "q":
                                // An empty flag means the game is off. The station flag is checked
                                // before the lottery flag, so when both are off the station
                                // message is the one returned.
                                if (ii_EEstacion.activa_qui_9005 == "")
                                {
                                    return "La Quiniela No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_qui_9007 == "")
                                {
                                    return "La Quiniela No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[1];
                                // Busca_GN gives "" for a number that has no group in the
                                // lottery's LGN list, and that "" is still sent as the group
                                // argument.
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);

                                // Example: lottery L1 and number 7 give "L1|Q|7|". Fields 0 and 2
                                // of this text later fill the EX| answer.
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "|";
                                // The play's money amount, not its units, is compared with
                                // MaxQuiXTicket. Example: a maximum of 100 and an amount of 150
                                // give "100.00", so the answer is "MT|L1|Q|7|Maximo Permitido Por
                                // Ticket-->100.00". A maximum of 0 never rejects.
                                ls = Calcula_MaxJugada(EG05.MaxQuiXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.cant_max_quini_9005;
                                ACantMaxNoDisp_02 = ELotTMP.cant_max_quini_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.cant_max_quini_9027;
                                // With a single group the sort leaves the array unchanged.
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                // Station reservation for this number. The detail check runs it
                                // only when the day-exception control applies and the play fits.
                                t = " AMQuiXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString();
                                // Group reservation keyed by ii_Grupo_c_numero instead of the
                                // station. The detail check runs it only when the group control
                                // applies and t is the AM statement of the same game, which here
                                // is AMQuiXTicket.
                                am = " PQuiXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_Grupo_c_numero + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString();
                                s = " CQui_0";
                                // Bank groups 6, 11, 13 and 15 call the _9 form of the statement;
                                // all others call the base form with the same argument list.
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CQui_0_9"; }
                                // Arguments in order: company, station, the play's lottery code,
                                // group c numero, game date, the number and its group. In this
                                // case the text values pass through Sql_Texto.
                                s = s + " '" + Sql_Texto(aa_EVGlobales.Compania) + "'," +
                                               "'" + Sql_Texto(ii_estacion) + "'," +
                                               "'" + Sql_Texto(ii_AEJugada[i01].loteria) + "'," +
                                               "'" + Sql_Texto(ii_Grupo_c_numero) + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               "'" + Sql_Texto(AGNumero[0]) + "'";
                                break;
                            // Pale: two numbers and two groups. The maximums come from the
                            // valor_max_pale fields, and the per-ticket check uses MaxPalXTicket.
                            case "p":
                                if (ii_EEstacion.activa_pale_9005 == "")
                                {
                                    return "El Pale No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_pale_9007 == "")
                                {
                                    return "El Pale No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[2];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                // Numbers are joined with "-", so a pale of 12 and 34 in lottery
                                // L1 gives "L1|P|12-34|".
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxPalXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;
                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_pale_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_pale_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_pale_9027;
                                // Groups are sorted unless the lottery's combination type is "D".
                                // Groups "B" and "A" become "A","B", so both playing orders reach
                                // the same sold amount.
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                // t lists the numbers in the order they were played, while the
                                // group arguments of s are the sorted ones.
                                t = " AMPalXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString();
                                s = " CPal_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CPal_0_9"; }
                                // Arguments: company, station, lottery, group c numero, game date,
                                // both numbers in the order played, then both groups after
                                // sorting.
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'";
                                break;
                            // Direct pale: the same shape as the pale, with its own activation
                            // flags, the pd maximums and MaxPDXTicket.
                            case "pd":
                                if (ii_EEstacion.activa_pd_9005 == "")
                                {
                                    return "El Pale Directo No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_pd_9007 == "")
                                {
                                    return "El Pale Directo No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[2];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxPDXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;
                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_pd_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_pd_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_pd_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMPDXTicket '" + aa_EVGlobales.Compania + "'," +
                                                      "'" + ii_estacion + "'," +
                                                      "'" + ELotTMP.loteria_9007 + "'," +
                                                      ls2 + ',' +
                                                      ii_AEJugada[i01].N01.ToString() + ',' +
                                                      ii_AEJugada[i01].N02.ToString();

                                // Sold amounts are read through CPD_0, or CPD_0_9 for bank groups
                                // 6, 11, 13 and 15.
                                s = " CPD_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CPD_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'";
                                break;
                            // Tripleta: three numbers and three groups, with the tri maximums and
                            // MaxTriXTicket.
                            case "t":
                                if (ii_EEstacion.activa_tri_9005 == "")
                                {
                                    return "La Tripleta No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_tri_9007 == "")
                                {
                                    return "La Tripleta No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                // Example: numbers 1, 2 and 3 in lottery L1 give "L1|T|1-2-3|".
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxTriXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_tri_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_tri_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_tri_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMTriXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CTri_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CTri_0_9"; }
                                // Arguments: company, station, lottery, group c numero, date, the
                                // three numbers as played and the three sorted groups.
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Direct tripleta: it reads the same activation flags as the tripleta,
                            // activa_tri_9005 and activa_tri_9007, while its maximums come from
                            // the td fields and MaxTDXTicket.
                            case "td":
                                if (ii_EEstacion.activa_tri_9005 == "")
                                {
                                    return "La Tripleta Directa No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_tri_9007 == "")
                                {
                                    return "La Tripleta Directa No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxTDXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_td_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_td_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_td_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMTDXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CTD_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CTD_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Pay-three combined: three numbers, the p3c maximums and
                            // MaxP3CXTicket; sold amounts are read through CP3C_0 or its _9 form.
                            case "3c":
                                if (ii_EEstacion.activa_p3c_9005 == "")
                                {
                                    return "Paga Tres Combinado No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_p3c_9007 == "")
                                {
                                    return "Paga Tres Combinado No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxP3CXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_p3c_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_p3c_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_p3c_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMP3CXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CP3C_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CP3C_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Pay-three direct: three numbers, the p3d maximums and MaxP3DXTicket.
                            case "3d":
                                if (ii_EEstacion.activa_p3d_9005 == "")
                                {
                                    return "Paga Tres Directo No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_p3d_9007 == "")
                                {
                                    return "Paga Tres Directo No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxP3DXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_p3d_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_p3d_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_p3d_9027;
                                // Whether the order of the groups is kept depends on the lottery's
                                // tipo_combinacion_9007, not on the game type. A direct game in a
                                // lottery whose type is not "D" still has its groups sorted.
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMP3DXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CP3D_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CP3D_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Pay-four combined: four numbers and four groups, the p4c maximums
                            // and MaxP4CXTicket.
                            case "4c":
                                if (ii_EEstacion.activa_p4c_9005 == "")
                                {
                                    return "Paga Cuatro Combinado No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_p4c_9007 == "")
                                {
                                    return "Paga Cuatro Combinado No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[4];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);
                                AGNumero[3] = Busca_GN(ii_AEJugada[i01].N04, ELotTMP.LGN);

                                // Example: numbers 1, 2, 3 and 4 in lottery L1 give
                                // "L1|4C|1-2-3-4|".
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxP4CXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_p4c_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_p4c_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_p4c_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMP4CXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString() + ',' +
                                                       ii_AEJugada[i01].N04.ToString();

                                s = " CP4C_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CP4C_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               ii_AEJugada[i01].N04.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'," +
                                               "'" + AGNumero[3] + "'";
                                break;
                            // Pay-four direct: four numbers, the p4d maximums and MaxP4DXTicket.
                            case "4d":
                                if (ii_EEstacion.activa_p4d_9005 == "")
                                {
                                    return "Paga Cuatro Directo No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_p4d_9007 == "")
                                {
                                    return "Paga Cuatro Directo No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[4];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);
                                AGNumero[3] = Busca_GN(ii_AEJugada[i01].N04, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxP4DXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_p4d_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_p4d_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_p4d_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMP4DXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString() + ',' +
                                                       ii_AEJugada[i01].N04.ToString();

                                s = " CP4D_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CP4D_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               ii_AEJugada[i01].N04.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'," +
                                               "'" + AGNumero[3] + "'";
                                break;
                            // Combination play: it is keyed by clave instead of numbers, so there
                            // are no groups and no sort.
                            case "cd":
                                if (ii_EEstacion.activa_comb_9005 == "")
                                {
                                    return "La Combinacion Directo No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_comb_9007 == "")
                                {
                                    return "La Combinacion Directo No Esta Activo En Loteria, En La Pasarela";
                                }
                                // Example: in lottery L1 this gives "L1|CD|" followed by the clave
                                // and a closing "|".
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].clave + "|";
                                ls = Calcula_MaxJugada(EG05.MaxCDXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_comb_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_comb_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_comb_9027;

                                string ls_clave_salida = "";
                                string ls_club_contraria = "";
                                string ls_clave_salida_ex = "";
                                string ls_club_contraria_ex = "";

                                // Two keys are derived from clave, through busca_MoM and
                                // busca_PoI. Each then goes through busca_Contrario with its own
                                // pair of marker characters: "-" and "+" for the first, "P" and
                                // "I" for the second.
                                ls_clave_salida = new Lib_BELRELOR().busca_MoM(ii_AEJugada[i01].clave);
                                ls_clave_salida_ex = new Lib_BELRELOR().busca_PoI(ii_AEJugada[i01].clave);

                                ls_club_contraria = new Lib_BELRELOR().busca_Contrario(ls_clave_salida, "-", "+");
                                ls_club_contraria_ex = new Lib_BELRELOR().busca_Contrario(ls_clave_salida_ex,"P","I");

                                // t is left empty, so Chequea_Jugadas_Det_CD receives no
                                // reservation statement and writes nothing for this play.
                                t = "";
                                s = " CCombXPremio_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CCombXPremio_0_9"; }
                                // Arguments: company, station, lottery, group c numero, game date,
                                // clave, tipo_MoM, the first derived key, tipo_CPI, the second
                                // derived key and the prize amount Premio.
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               "'" + ii_AEJugada[i01].clave.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].tipo_MoM.ToString() + "'," +
                                               "'" + ls_club_contraria.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].tipo_CPI.ToString() + "'," +
                                               "'" + ls_club_contraria_ex.ToString() + "'," +
                                               ii_AEJugada[i01].Premio.ToString();
                                break;
                            // These types get no activation, per-ticket or availability check
                            // here. s stays "", so the play is skipped after the switch, and only
                            // the lottery lookup and closing-time check apply to them.
                            case "l4":
                            case "l5":
                            case "l6":
                            case "l7":
                            case "l8":
                            case "s6":
                            case "cc":
                            case "jp":
                                break;
                            // Quiniela extra: two numbers but a three-slot group array. The unused
                            // slot stays null, and Ordena_GNumero moves nulls to the end, so the
                            // two groups are still sorted between themselves.
                            case "qe":
                                if (ii_EEstacion.activa_q_e_9005 == "")
                                {
                                    return "La Quiniela Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_q_e_9007 == "")
                                {
                                    return "La Quiniela Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxQEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_q_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_q_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_q_e_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMQEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString();

                                s = " CQE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CQE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'";
                                break;
                            // Pale extra: three numbers and three groups, with the p_e maximums
                            // and MaxPEXTicket.
                            case "pe":
                                if (ii_EEstacion.activa_p_e_9005 == "")
                                {
                                    return "La Pale Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_p_e_9007 == "")
                                {
                                    return "La Pale Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxPEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_p_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_p_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_p_e_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMPEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CPE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CPE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Direct pale extra: three numbers and three groups, with the pd_e
                            // maximums and MaxPDEXTicket.
                            case "pde":
                                if (ii_EEstacion.activa_pd_e_9005 == "")
                                {
                                    return "La Pale Directo Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_pd_e_9007 == "")
                                {
                                    return "La Pale Directo Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[3];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxPDEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_pd_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_pd_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_pd_e_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMPDEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString();

                                s = " CPDE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CPDE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'";
                                break;
                            // Tripleta extra: four numbers and four groups, with the t_e maximums
                            // and MaxTEXTicket.
                            case "te":
                                if (ii_EEstacion.activa_t_e_9005 == "")
                                {
                                    return "La Tripleta Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_t_e_9007 == "")
                                {
                                    return "La Tripleta Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[4];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);
                                AGNumero[3] = Busca_GN(ii_AEJugada[i01].N04, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxTEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_t_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_t_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_t_e_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMTEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString() + ',' +
                                                       ii_AEJugada[i01].N04.ToString();

                                s = " CTE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CTE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               ii_AEJugada[i01].N04.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'," +
                                               "'" + AGNumero[3] + "'";
                                break;
                            // Direct tripleta extra: four numbers and four groups, with the td_e
                            // maximums and MaxTDEXTicket.
                            case "tde":
                                if (ii_EEstacion.activa_td_e_9005 == "")
                                {
                                    return "La Tripleta Directa Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_td_e_9007 == "")
                                {
                                    return "La Tripleta Directa Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[4];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);
                                AGNumero[3] = Busca_GN(ii_AEJugada[i01].N04, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxTDEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_td_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_td_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_td_e_9027;
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMTDEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString() + ',' +
                                                       ii_AEJugada[i01].N04.ToString();

                                s = " CTDE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CTDE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               ii_AEJugada[i01].N04.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'," +
                                               "'" + AGNumero[3] + "'";
                                break;
                            // Billete extra: six numbers and six groups, the longest argument
                            // lists, with the b_e maximums and MaxBEXTicket.
                            case "be":
                                if (ii_EEstacion.activa_b_e_9005 == "")
                                {
                                    return "El Billete Extra, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_b_e_9007 == "")
                                {
                                    return "El Billete Extra, No Esta Activo En Loteria, En La Pasarela";
                                }
                                AGNumero = new String[6];
                                AGNumero[0] = Busca_GN(ii_AEJugada[i01].N01, ELotTMP.LGN);
                                AGNumero[1] = Busca_GN(ii_AEJugada[i01].N02, ELotTMP.LGN);
                                AGNumero[2] = Busca_GN(ii_AEJugada[i01].N03, ELotTMP.LGN);
                                AGNumero[3] = Busca_GN(ii_AEJugada[i01].N04, ELotTMP.LGN);
                                AGNumero[4] = Busca_GN(ii_AEJugada[i01].N05, ELotTMP.LGN);
                                AGNumero[5] = Busca_GN(ii_AEJugada[i01].N06, ELotTMP.LGN);

                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|" + ii_AEJugada[i01].N01.ToString() + "-" + ii_AEJugada[i01].N02.ToString() + "-" + ii_AEJugada[i01].N03.ToString() + "-" + ii_AEJugada[i01].N04.ToString() + "-" + ii_AEJugada[i01].N05.ToString() + "-" + ii_AEJugada[i01].N06.ToString() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxBEXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_b_e_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_b_e_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_b_e_9027;
                                // Six groups are sorted together, so any playing order of the same
                                // six numbers gives the same group arguments unless the lottery's
                                // type is "D".
                                Ordena_GNumero(ref AGNumero, ELotTMP.tipo_combinacion_9007);
                                t = " AMBEXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2 + ',' +
                                                       ii_AEJugada[i01].N01.ToString() + ',' +
                                                       ii_AEJugada[i01].N02.ToString() + ',' +
                                                       ii_AEJugada[i01].N03.ToString() + ',' +
                                                       ii_AEJugada[i01].N04.ToString() + ',' +
                                                       ii_AEJugada[i01].N05.ToString() + ',' +
                                                       ii_AEJugada[i01].N06.ToString();

                                s = " CBE_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CBE_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2 + ',' +
                                               ii_AEJugada[i01].N01.ToString() + ',' +
                                               ii_AEJugada[i01].N02.ToString() + ',' +
                                               ii_AEJugada[i01].N03.ToString() + ',' +
                                               ii_AEJugada[i01].N04.ToString() + ',' +
                                               ii_AEJugada[i01].N05.ToString() + ',' +
                                               ii_AEJugada[i01].N06.ToString() + ',' +
                                               "'" + AGNumero[0] + "'," +
                                               "'" + AGNumero[1] + "'," +
                                               "'" + AGNumero[2] + "'," +
                                               "'" + AGNumero[3] + "'," +
                                               "'" + AGNumero[4] + "'," +
                                               "'" + AGNumero[5] + "'";
                                break;
                            // Bingo game: it has no numbers, so ls_data_t holds only the lottery
                            // and the type. t carries company, station, lottery and date, and s
                            // adds group c numero before the date.
                            case "bm":
                                if (ii_EEstacion.activa_bm_9005 == "")
                                {
                                    return "El Bingo Millonario, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_bm_9007 == "")
                                {
                                    return "El Bingo Millonario, No Esta Activo En Loteria, En La Pasarela";
                                }
                                // Example: "L1|BM|". Splitting it gives an empty third field, so
                                // an EX| answer for this play shows no numbers.
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxBMXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_bm_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_bm_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_bm_9027;
                                t = " AMBMXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2;
                                s = " CBM_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CBM_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2;
                                break;
                            // Upper-case label: a play typed "bc" does not match and falls to
                            // default, which skips the play.
                            case "BC":
                                if (ii_EEstacion.activa_bc_9005 == "")
                                {
                                    return "El Bingo Car, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_bc_9007 == "")
                                {
                                    return "El Bingo Car, No Esta Activo En Loteria, En La Pasarela";
                                }
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxBCXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_bc_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_bc_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_bc_9027;
                                t = " AMBCXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2;
                                s = " CBC_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CBC_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2;
                                break;
                            // The same layout as "BC", with the bi flags, the bi maximums and
                            // MaxBIXTicket; it matches only the upper-case "BI".
                            case "BI":
                                if (ii_EEstacion.activa_bi_9005 == "")
                                {
                                    return "El Bingo Inmobiliario, No Esta Activo En Estacion, En La Pasarela";
                                }
                                if (ELotTMP.activa_bi_9007 == "")
                                {
                                    return "El Bingo Inmobiliario, No Esta Activo En Loteria, En La Pasarela";
                                }
                                ls_data_t = ELotTMP.loteria_9007.Trim() + "|" + ii_AEJugada[i01].tipo.Trim().ToUpper() + "|";
                                ls = Calcula_MaxJugada(EG05.MaxBIXTicket, ii_AEJugada[i01].valor);
                                if (ls != "") return "MT|" + ls_data_t + "Maximo Permitido Por Ticket-->" + ls;

                                ACantMaxNoDisp_01 = ii_EEstacion.valor_max_bi_9005;
                                ACantMaxNoDisp_02 = ELotTMP.valor_max_bi_9007;
                                ACantMaxNoDisp_03 = AEstLoteria.valor_max_bi_9027;
                                t = " AMBIXTicket '" + aa_EVGlobales.Compania + "'," +
                                                       "'" + ii_estacion + "'," +
                                                       "'" + ELotTMP.loteria_9007 + "'," +
                                                       ls2;
                                s = " CBI_0";
                                if (ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) { s = " CBI_0_9"; }
                                s = s + " '" + aa_EVGlobales.Compania.ToString() + "'," +
                                               "'" + ii_estacion.ToString() + "'," +
                                               "'" + ii_AEJugada[i01].loteria + "'," +
                                               "'" + ii_Grupo_c_numero.ToString() + "'," +
                                               ls2;
                                break;
                            // Unknown types leave s at "" and are skipped just like the unchecked
                            // types.
                            default:
                                break;
                        }
                        // Without a sold-amount statement the play gets no availability check.
                        if (s == "") { continue; }
                        // The same command object and open connection are used, with no bound
                        // parameters left. The first row of the result carries NL and the Max_0..
                        // columns.
                        dt01 = new DataTable(cNL_DB.Lee_DTName("DT01"));
                        commandN.CommandText = s;
                        AdapterNuevo = new OleDbDataAdapter();
                        AdapterNuevo.SelectCommand = commandN;
                        AdapterNuevo.Fill(dt01);
                        long cantReg_DT1 = dt01.Rows.Count;
                        string Lmen = "";
                        // Reset for every play. Chequea_Jugadas_Det_N raises it when the group c
                        // numero control applies, and it decides whether the group statement runs.
                        bool lb_controlar_exepdendia_bc = false;
                        // Remaining allowance minus requested units, as returned by the detail
                        // check; it stays 0 when the statement returns no row.
                        decimal ln_cantjugada = 0;


                        // An empty result skips the availability check, so the play is accepted as
                        // far as this method goes.
                        if (cantReg_DT1 > 0)//si la consulta trae data 
                        {
                            ETColocados = new ty_EControles();
                            // Number games also read the sold columns Max_042, Max_052 and
                            // Max_072. Combinations read only the single columns, because for them
                            // Max_041, Max_051 and Max_071 already hold what remains.
                            if (ii_AEJugada[i01].tipo != "cd")
                            {
                                // The catch only rethrows and keeps the stack. A bad NL or a null
                                // Max_ column still ends at the outer catch and is returned as
                                // text.
                                try
                                {
                                    string ls_cad_nula_in = dt01.Rows[0]["NL"].ToString();
                                    // int.Parse throws on an empty or non-numeric NL, which also
                                    // ends the check with the exception message.
                                    ETColocados.NL = int.Parse(dt01.Rows[0]["NL"].ToString());
                                    ETColocados.Max_011 = (decimal)dt01.Rows[0]["Max_011"];
                                    ETColocados.Max_021 = (decimal)dt01.Rows[0]["Max_021"];
                                    ETColocados.Max_031 = (decimal)dt01.Rows[0]["Max_031"];
                                    ETColocados.Max_041 = (decimal)dt01.Rows[0]["Max_041"];
                                    ETColocados.Max_042 = (decimal)dt01.Rows[0]["Max_042"];
                                    ETColocados.Max_051 = (decimal)dt01.Rows[0]["Max_051"];
                                    ETColocados.Max_052 = (decimal)dt01.Rows[0]["Max_052"];
                                    ETColocados.Max_061 = (decimal)dt01.Rows[0]["Max_061"];
                                    ETColocados.Max_071 = (decimal)dt01.Rows[0]["Max_071"];
                                    ETColocados.Max_072 = (decimal)dt01.Rows[0]["Max_072"];
                                    // t is passed as the station statement and am as the group
                                    // statement. The result is the remaining allowance minus
                                    // xnume: negative when the play does not fit, and 0 when no
                                    // control applied.
                                    ln_cantjugada = Chequea_Jugadas_Det_N(ETColocados, t, ACantMaxNoDisp_01, ACantMaxNoDisp_02, ACantMaxNoDisp_03, xnume, ref lb_controlar_exepdendia, ref lb_controlar_exepdendia_bc, am);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }

                            }
                            else
                            { // Combinadas di club x club 
                                // These casts are not wrapped, so a null column also ends the
                                // check with the exception message.
                                ETColocados.NL = int.Parse(dt01.Rows[0]["NL"].ToString());
                                ETColocados.Max_011 = (decimal)dt01.Rows[0]["Max_011"];
                                ETColocados.Max_021 = (decimal)dt01.Rows[0]["Max_021"];
                                ETColocados.Max_031 = (decimal)dt01.Rows[0]["Max_031"];
                                ETColocados.Max_041 = (decimal)dt01.Rows[0]["Max_041"];
                                ETColocados.Max_051 = (decimal)dt01.Rows[0]["Max_051"];
                                ETColocados.Max_061 = (decimal)dt01.Rows[0]["Max_061"];
                                ETColocados.Max_071 = (decimal)dt01.Rows[0]["Max_071"];

                                // No group statement is passed here. With t empty, the
                                // day-exception flag can still be raised and the type added to
                                // rr_JugadaAdiExe, but nothing is written.
                                ln_cantjugada = Chequea_Jugadas_Det_CD(ETColocados, t, ACantMaxNoDisp_01, ACantMaxNoDisp_02, ACantMaxNoDisp_03, xnume, ref lb_controlar_exepdendia);
                            }
                            // Adding the units back gives what was still available. Example: 3
                            // units left and 5 requested make the detail check return -2, and the
                            // answer says "Solo-->  3". A result of 0 is accepted, whether it is
                            // an exact fit or means that no control applied.
                            if (ln_cantjugada < 0) // Existes
                            {
                                // Field 0 is the lottery code and field 2 the numbers or clave,
                                // both taken from ls_data_t.
                                string[] cad01 = ls_data_t.Split('|');
                                return "EX| En La Loteria " + cad01[0] + ", Jugadas " + cad01[2] + ", Cantidad No Disponible, Solo-->  " + (xnume + ln_cantjugada).ToString();
                            }
                            // Example: starting from "", a quiniela and then a pale flagged in
                            // this way leave "q+p".
                            if (lb_controlar_exepdendia)
                            {
                                if (rr_JugadaAdiExe == "")
                                    rr_JugadaAdiExe = ii_AEJugada[i01].tipo;
                                else
                                    rr_JugadaAdiExe = rr_JugadaAdiExe + "+" + ii_AEJugada[i01].tipo;
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Exceptions come back as plain text, so the caller can tell them apart from
                // rejection texts only by their content.
                return ee.Message;
            }
            // Reached only when every play passed or was skipped.
            return "";
        }

        // Busca en los maximos por ticket del grupo (ty_ECGeneral) los de la loteria; null si no estan
        public ty_EGMaxCant Busca_EGMaxCant(string ii_Loteria, ty_ECGeneral ii_ECGeneral)
        {
            // Any exception is swallowed and gives null, such as a null LEGMaxCant list, a null
            // entry or a null code. The caller reports null as a missing per-ticket maximum.
            try
            {
                // Trimmed and upper-cased like the stored codes, so "l1 " matches "L1".
                ii_Loteria = ii_Loteria.ToString().ToUpper().Trim();
                foreach (ty_EGMaxCant x in ii_ECGeneral.LEGMaxCant)
                {
                    // The first matching entry wins; later entries for the same lottery are never
                    // reached.
                    if (x.loteria.ToUpper().Trim() == ii_Loteria) return x;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        // Devuelve el grupo (9000m) al que pertenece el numero en la loteria; "" si no tiene grupo
        public string Busca_GN(int ii_Numero, List<ty_ELoteria_GN> ii_LGN)
        {
            // A null list means there are no groups, so every number maps to "".
            if (ii_LGN == null) return "";
            foreach (ty_ELoteria_GN x in ii_LGN)
            {
                // The first entry with the same number wins; duplicates further down the list are
                // never reached.
                if (x.Num == ii_Numero) return x.GN;
            }
            return "";
        }

        // Compara el valor de la jugada con el maximo por ticket; 0 es sin limite.
        // Devuelve "" si cabe, o el maximo permitido para el mensaje
        public string Calcula_MaxJugada(decimal ii_MaxXTicket, decimal ii_Valor)
        {
            // A maximum of 0 or less means no limit, and an amount equal to the maximum passes.
            // The format gives two decimals and at least one integer digit: 1500 gives "1500.00"
            // and 0.5 gives "0.50".
            if (ii_MaxXTicket > 0 && ii_Valor > ii_MaxXTicket) return ii_MaxXTicket.ToString("###########0.00");
            return "";
        }

        // Ordena los grupos de los numeros de la jugada para que la combinacion de grupos no dependa
        // del orden en que se jugaron; con tipo de combinacion "D" (directo) el orden se respeta.
        // Las posiciones sin numero (null) quedan al final
        public void Ordena_GNumero(ref string[] rr_AGNumero, string ii_Tipo_Combinacion)
        {
            if (rr_AGNumero == null) return;
            // The type is trimmed and upper-cased, so " d" also keeps the order. A null type
            // counts as "", and the groups are sorted.
            if ((ii_Tipo_Combinacion ?? "").ToUpper().Trim() == "D") return;
            // Ordinal comparison: empty groups from unmapped numbers sort before any code, and
            // nulls go after everything. Example: "B", null, "A", "" become "", "A", "B", null.
            Array.Sort(rr_AGNumero, (a, b) => a == null ? (b == null ? 0 : 1) : (b == null ? -1 : string.CompareOrdinal(a, b)));
        }

        // Un control mas sobre la jugada: lo disponible es el menor de lo libre en cada control que aplica
        private static void Limita(ref bool rr_Controla, ref decimal rr_Disponible, decimal ii_Libre)
        {
            // The first control always takes its value, because rr_Controla is still false; later
            // controls keep the minimum. Example: 10, then 4, then 7 leave 4. A negative value
            // from an oversold control stays and makes any positive request fail.
            if (!rr_Controla || ii_Libre < rr_Disponible) rr_Disponible = ii_Libre;
            // Marks that at least one control applied, which is how the callers tell "no limit"
            // apart from "0 left".
            rr_Controla = true;
        }

        // Jugadas de numeros: ii_EColocados es la fila de C..._0 (lo ya vendido de esta jugada):
        //   Max_011 estacion, Max_021 loteria, Max_031 estacion-loteria, contra los maximos ii_Max_01..03;
        //   Max_041/Max_042 maximo y vendido del grupo c numero; Max_051/Max_052 maximo y vendido del
        //   grupo del numero; Max_061 > 0 numero bloqueado; Max_071/Max_072 maximo y vendido de la
        //   excepcion del dia. Un maximo en 0 es sin control.
        // Devuelve lo disponible menos lo pedido (negativo: no hay), 0 si nada la limita.
        // Si controla la excepcion del dia, aparta la jugada en la estacion (ii_SQL_Estacion, AM...XTicket);
        // si controla el grupo c numero, la aparta en el grupo (ii_SQL_Grupo, P...XTicket de la misma jugada)
        public decimal Chequea_Jugadas_Det_N(ty_EControles ii_EColocados, string ii_SQL_Estacion,
            decimal ii_Max_01, decimal ii_Max_02, decimal ii_Max_03, decimal ii_Cantidad,
            ref bool rr_Controla_ExcDia, ref bool rr_Controla_ExcDia_BC, string ii_SQL_Grupo)
        {
            // Stays false until some control applies; w_Disponible starts at 0, but the first
            // Limita call replaces it whatever its value.
            bool w_Controla = false;
            decimal w_Disponible = 0;

            // Each maximum minus what is already sold at that level. Example: a station maximum of
            // 100 with 80 sold leaves 20.
            if (ii_Max_01 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_01 - ii_EColocados.Max_011);
            if (ii_Max_02 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_02 - ii_EColocados.Max_021);
            if (ii_Max_03 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_03 - ii_EColocados.Max_031);
            // The group c numero flag is raised as soon as the control applies, even if the play
            // then turns out not to fit; the caller resets it for each play.
            if (ii_EColocados.Max_041 > 0)
            {
                rr_Controla_ExcDia_BC = true;
                Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_041 - ii_EColocados.Max_042);
            }
            // Group maximum minus group sales; a maximum of 0 leaves this control off.
            if (ii_EColocados.Max_051 > 0) Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_051 - ii_EColocados.Max_052);
            // A blocked number sets the allowance to 0, so any request above 0 units fails.
            if (ii_EColocados.Max_061 > 0) Limita(ref w_Controla, ref w_Disponible, 0);
            // Day exception: it raises rr_Controla_ExcDia for the caller and limits the allowance
            // to its maximum minus its sales.
            if (ii_EColocados.Max_071 > 0)
            {
                rr_Controla_ExcDia = true;
                Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_071 - ii_EColocados.Max_072);
            }
            // When no control applied, 0 is returned and nothing is written, so an unlimited play
            // looks to the caller like an exact fit.
            if (!w_Controla) return 0;
            // Example: 20 left at the station and 5 in the group give 5. Requesting 3 leaves 2,
            // which is returned after the writes. Requesting 6 leaves -1, which is returned at
            // once with no write.
            w_Disponible = w_Disponible - ii_Cantidad;
            if (w_Disponible < 0) return w_Disponible;

            // La jugada cabe: se aparta donde se controla
            string w_SQL_Grupo = (ii_SQL_Grupo ?? "").Trim();
            string w_SQL_Estacion = (ii_SQL_Estacion ?? "").Trim();
            // The group statement runs only for the same game as the station statement.
            // "PQuiXTicket ..." without its first letter gives "QuiXTicket", so it pairs with a
            // station text starting "AMQuiXTicket " and not with "AMPalXTicket ". The length test
            // keeps Substring(1) away from texts too short to hold a name.
            bool w_Misma_Jugada = w_SQL_Grupo.Length > 1 && w_SQL_Estacion.StartsWith("AM" + w_SQL_Grupo.Substring(1).Split(' ')[0] + " ");
            // A connection of its own, separate from the caller's open one, so these writes are
            // not tied to the caller's reads.
            using (OleDbConnection w_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                w_Connection.Open();
                OleDbCommand w_Command = w_Connection.CreateCommand();
                // The station reservation runs only when the day exception applied and the
                // statement text is not empty.
                if (rr_Controla_ExcDia && w_SQL_Estacion != "")
                {
                    w_Command.CommandText = w_SQL_Estacion;
                    w_Command.ExecuteNonQuery();
                }
                // The group reservation runs only when the group control applied and the two
                // statements belong to the same game.
                if (rr_Controla_ExcDia_BC && w_Misma_Jugada)
                {
                    w_Command.CommandText = w_SQL_Grupo;
                    w_Command.ExecuteNonQuery();
                }
            }
            // What remains after this play; at this point it is zero or more.
            return w_Disponible;
        }

        // Combinaciones (CCombXPremio_0): Max_011, Max_021, Max_031 es lo vendido de la combinacion en
        // estacion, loteria y estacion-loteria, contra ii_Max_01..03 (0 sin control); Max_041 grupo c
        // numero, Max_051 premio y Max_071 excepcion del dia traen lo que queda disponible (-1 sin
        // control); Max_061 > 0 combinacion bloqueada.
        // Devuelve lo disponible menos lo pedido (negativo: no hay), 0 si nada la limita
        public decimal Chequea_Jugadas_Det_CD(ty_EControles ii_EColocados, string ii_SQL_Estacion,
            decimal ii_Max_01, decimal ii_Max_02, decimal ii_Max_03, decimal ii_Cantidad,
            ref bool rr_Controla_ExcDia)
        {
            // Same flow as the number check, with two differences: the group, prize and
            // day-exception columns already hold what remains, and -1 means no control.
            bool w_Controla = false;
            decimal w_Disponible = 0;

            // Station, lottery and station-lottery controls work as in the number check: maximum
            // minus sold, off when the maximum is 0.
            if (ii_Max_01 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_01 - ii_EColocados.Max_011);
            if (ii_Max_02 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_02 - ii_EColocados.Max_021);
            if (ii_Max_03 > 0) Limita(ref w_Controla, ref w_Disponible, ii_Max_03 - ii_EColocados.Max_031);
            // The test is >= 0, so 0 counts as a control with nothing left: a Max_041 of 0 blocks
            // the combination, while -1 skips this control.
            if (ii_EColocados.Max_041 >= 0) Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_041);
            if (ii_EColocados.Max_051 >= 0) Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_051);
            // A blocked combination sets the allowance to 0.
            if (ii_EColocados.Max_061 > 0) Limita(ref w_Controla, ref w_Disponible, 0);
            // Example: Max_041 of -1, Max_051 of 10 and Max_071 of 6 give 6 left. Requesting 4
            // returns 2 and raises the day-exception flag.
            if (ii_EColocados.Max_071 >= 0)
            {
                rr_Controla_ExcDia = true;
                Limita(ref w_Controla, ref w_Disponible, ii_EColocados.Max_071);
            }
            // When no control applied, 0 is returned and nothing is written.
            if (!w_Controla) return 0;
            w_Disponible = w_Disponible - ii_Cantidad;
            // A shortfall returns the negative amount before any write.
            if (w_Disponible < 0) return w_Disponible;

            // Only the station statement is run here. The combination case in Chequea_Jugadas
            // passes an empty one, so for those plays this block is skipped.
            if (rr_Controla_ExcDia && (ii_SQL_Estacion ?? "").Trim() != "")
            {
                using (OleDbConnection w_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    w_Connection.Open();
                    OleDbCommand w_Command = w_Connection.CreateCommand();
                    w_Command.CommandText = ii_SQL_Estacion;
                    w_Command.ExecuteNonQuery();
                }
            }
            // Remaining allowance after this play, zero or more.
            return w_Disponible;
        }
    }
}
