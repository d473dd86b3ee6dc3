/*
 * Reads two totals, a value and a quantity, for one station and one lottery over a time range,
 * with one public method per game code (L05, L06, L07, L08, S6, CC, JP, QE, PE, PDE, TE, TDE) that
 * differ only in the stored procedure names they use. Each method picks a plain or a _W9 procedure
 * from the bank group and a flag, opens its own connection from MyConnectionString_01, binds
 * arguments through the shared Agrega_Parametros helper, fills a DataTable and copies columns 0
 * and 1 into its ref outputs. True means a row came back and was read; an empty result or any
 * exception gives false.
 */
using System;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.OleDb;
using System.Data;

namespace TELVADEX {
	public partial class CNL_DB {

		/// <summary>
		/// Binds the arguments every game method needs, in the exact order its command text
		/// expects. OleDb matches '?' markers by position, not by the @ names, so the five or six
		/// AddWithValue calls below must stay in this order: company, station, lottery, start, end,
		/// then the optional decimal. Reordering them or adding a parameter in between silently
		/// shifts every value into the wrong procedure argument.
		/// </summary>
		private static void Agrega_Parametros (OleDbCommand ii_Command, String ii_Estacion, String ii_Loteria,
		                                       DateTime ii_fecha_ini, DateTime ii_fecha_fin,
		                                       Boolean ii_Con_FDec, decimal ii_FDec) {
			// Null strings are sent as empty strings, so the provider always gets a value for
			// every marker; MyCompania comes from class-level state, not from the caller.
			ii_Command.Parameters.AddWithValue ("@Compania", MyCompania ?? "") ;
			ii_Command.Parameters.AddWithValue ("@Estacion", ii_Estacion ?? "") ;
			ii_Command.Parameters.AddWithValue ("@Loteria", ii_Loteria ?? "") ;
			// Both bounds are sent as text in year/month/day with 24-hour time, so the database
			// converts them itself; the same format is used for start and end so they compare
			// consistently.
			ii_Command.Parameters.AddWithValue ("@FechaIni", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss")) ;
			ii_Command.Parameters.AddWithValue ("@FechaFin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss")) ;
			// The sixth argument is added only for the _W9 commands, which carry six markers; the
			// plain commands have five, so passing true with a plain command, or false with a _W9
			// one, would mismatch the marker count.
			if (ii_Con_FDec) ii_Command.Parameters.AddWithValue ("@FDec", ii_FDec) ;
		}

		/// <summary>
		/// Returns true after reading a row from the L05 totals procedure, with column 0 in
		/// rr_tt_valor and column 1 in rr_tt_cant; returns false on no rows or on any error. The
		/// other game methods below follow this exact pattern with their own procedure names.
		/// </summary>
		public bool lee_L05_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
			                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			// Both outputs are reset to zero before the query, so an empty result or a failure
			// before reading leaves the caller with zeros rather than whatever the ref variables
			// held.
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// The _W9 procedure is chosen only when the bank group is 6, 11, 13 or 15 and
			// ii_Work_Con_900 is true; for example group 11 with true gives the six-marker _W9
			// call, while group 11 with false, or group 7 with true, gives the plain five-marker
			// call.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LL05JugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LL05JugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				// This flag tells Agrega_Parametros to append ii_FDec as the sixth marker value;
				// ii_FDec is ignored whenever the plain procedure is chosen.
				Lbol_W9  = true ;
			}
			// The table name comes from Lee_DTName; the table is created outside the try so it
			// exists even if the connection fails.
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				// The using block closes and disposes the connection on every exit path, including
				// the early returns and any exception caught below.
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Parameters must be bound after CommandText is set to the matching procedure,
					// because the count of values added depends on Lbol_W9 chosen above.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					// Fill opens no connection of its own here since MyConn is already open, and
					// loads whatever rows the procedure returns into MyData.
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					// An empty result set returns false with both totals still at zero.
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 feeds the value total and column 1 the quantity total; a
						// database NULL in either column is skipped and leaves that total at zero,
						// while a non-numeric text would throw and fall into the catch, returning
						// false.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						// Reaching this line makes the call report success with the totals read
						// from the current row.
						return true ;
					}
				}
			} catch (Exception) {
			}
			// Reached when the catch swallows any exception (connection, procedure, parameter or
			// parse errors), so callers cannot tell a failure from an empty result.
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the L06 procedures; outputs and return value have
		/// the same meaning.
		/// </summary>
		public bool lee_L06_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
			                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same selection rule: groups 6, 11, 13 or 15 with the flag set use the six-marker _W9
			// procedure, anything else the five-marker plain one.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LL06JugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LL06JugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Binding order is fixed by Agrega_Parametros and must match the markers in
					// the chosen L06 command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 goes to the value total, column 1 to the quantity total,
						// skipping NULLs.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the L07 procedures.
		/// </summary>
		public bool lee_L07_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
			                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Plain or _W9 choice uses the same four bank groups and flag as the other game
			// methods.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LL07JugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LL07JugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// The sixth value is appended only when the _W9 command was chosen, matching
					// its extra marker.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Value from column 0, quantity from column 1; a NULL leaves that output
						// at zero.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the L08 procedures.
		/// </summary>
		public bool lee_L08_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
			                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Groups 6, 11, 13 or 15 with the flag true select the _W9 call; every other
			// combination uses the plain call.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LL08JugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LL08JugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// The five or six values bind by position to the markers of the selected L08
					// command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 feeds rr_tt_valor and column 1 feeds rr_tt_cant, with NULLs
						// skipped.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the S6 procedures.
		/// </summary>
		public bool lee_S6_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 S6 procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LS6JugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LS6JugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Parameter count follows Lbol_W9, keeping it equal to the marker count in the
					// command text.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Value from column 0, quantity from column 1; a NULL is not added.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the CC procedures.
		/// </summary>
		public bool lee_CC_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 CC procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LCCJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LCCJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// The sixth value is bound only for the _W9 command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 goes to the value total and column 1 to the quantity total.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the JP procedures.
		/// </summary>
		public bool lee_JP_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 JP procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LJPJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LJPJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Values bind by position, so they must follow the marker order of the chosen
					// JP command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Value from column 0, quantity from column 1, skipping NULLs.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the QE procedures.
		/// </summary>
		public bool lee_QE_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 QE procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LQEJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LQEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Parameter count follows Lbol_W9 so it matches the chosen command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 feeds the value total and column 1 the quantity total.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the PE procedures.
		/// </summary>
		public bool lee_PE_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 PE procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LPEJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LPEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// The sixth value is bound only when the _W9 command was chosen.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Value from column 0, quantity from column 1; NULLs leave the output at
						// zero.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the PDE procedures.
		/// </summary>
		public bool lee_PDE_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                  Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 PDE procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LPDEJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LPDEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Values bind by position to the markers of the chosen PDE command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 goes to rr_tt_valor and column 1 to rr_tt_cant.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the TE procedures.
		/// </summary>
		public bool lee_TE_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                     DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                 Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                     ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 TE procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LTEJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LTEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// Parameter count follows Lbol_W9 so it matches the chosen command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Value from column 0, quantity from column 1, skipping NULLs.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			return false ;
		}

		/// <summary>
		/// Same flow as the L05 method, calling the TDE procedures.
		/// </summary>
		public bool lee_TDE_jugada_total_EstXLot (String ii_Estacion, String ii_Loteria,
			                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
				                                  Int32 ii_GBanca, Boolean ii_Work_Con_900, decimal ii_FDec,
			                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor) {
			String Lstr_SQL ;
			Boolean Lbol_W9 = false ;
			rr_tt_cant  = 0 ;
			rr_tt_valor = 0 ;
			// Same bank group and flag test decides between the plain and _W9 TDE procedures.
			if (!(ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) || ii_Work_Con_900 == false){
				Lstr_SQL = " LTDEJugadaTotal_EstXLot ?,?,?,?,?" ;
			} else {
				Lstr_SQL = " LTDEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?" ;
				Lbol_W9  = true ;
			}
			DataTable MyData = new DataTable (Lee_DTName ("DT01"));
			try {
				using (var MyConn = new System.Data.OleDb.OleDbConnection (MyConnectionString_01)) {
					MyConn.Open() ;
					OleDbCommand myOleDbCommand_1 = MyConn.CreateCommand();
					myOleDbCommand_1.CommandText = Lstr_SQL;
					// The sixth value is bound only for the _W9 command.
					Agrega_Parametros (myOleDbCommand_1, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, Lbol_W9, ii_FDec) ;
					OleDbDataAdapter myOleDbDataAdapter_1 = new OleDbDataAdapter();
					myOleDbDataAdapter_1.SelectCommand = myOleDbCommand_1;
					myOleDbDataAdapter_1.Fill(MyData);
					long n = MyData.Rows.Count;
					if (n <= 0L)	return false;
					Decimal	Lcam_dec ;
					Lcam_dec = 0 ;
					for(int i = 0; i < n; i++) {
						// Column 0 feeds the value total and column 1 the quantity total.
						if (MyData.Rows[i][0] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][0].ToString()) ; rr_tt_valor = rr_tt_valor + Lcam_dec ; }
						if (MyData.Rows[i][1] != DBNull.Value) { Lcam_dec = decimal.Parse (MyData.Rows[i][1].ToString()) ; rr_tt_cant = rr_tt_cant + Lcam_dec ; }
						return true ;
					}
				}
			} catch (Exception) {
			}
			// Any swallowed exception or a path that read no row ends here with false.
			return false ;
		}
	}
}
