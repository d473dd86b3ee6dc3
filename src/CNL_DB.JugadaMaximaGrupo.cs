/*
 * Writes station message rows, saves per-group and per-lottery play limits, updates
 * responsible-user access, and reads winning numbers, group descriptions and daily sales totals
 * through OLE DB. Every method builds its SQL text by concatenation, quoting values with Txt_Sql,
 * and takes the company from MyCompania and the connection string from MyConnectionString_01,
 * except the query-driven message method, which uses MyConnectionString_02. Write methods open a
 * connection, start a transaction, run one command, and commit only when no exception occurs. Read
 * methods fill a DataTable, map the first row, and return null, "" or false when there are no rows
 * or any step throws.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
	public partial class CNL_DB
	{
		/// <summary>
		/// Converts any value to text and doubles each single quote so it can sit inside a quoted
		/// SQL literal. A null value becomes "", because Convert.ToString on a null object returns
		/// an empty string; "O'Neil" becomes "O''Neil".
		/// </summary>
		private static string Txt_Sql(object ii_Valor)
		{
			return Convert.ToString(ii_Valor).Replace("'", "''");
		}

		/// <summary>
		/// Runs procedure I9005m once for one station inside its own transaction and returns true
		/// only after the commit succeeds. Every failure path returns false, whether it is opening
		/// the connection, running the command or committing.
		/// </summary>
		public bool actualiza_lectura_estacion_MSG_I(string ii_estacion, DateTime ii_Fecha, string ii_tipo_msg, string ii_MSG)
		{
			long ivRetorno = 0;
			string lvSql = "";

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					// The transaction must be assigned to the command before it executes, because
					// the provider rejects a command on a connection that has an open transaction
					// unless the command is enlisted in it.
					OleDbTransaction lvTran01 = lvConn01.BeginTransaction();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.Transaction = lvTran01;

					try
					{
						// The "/" and ":" in the custom format are replaced by the current
						// culture's date and time separators, so the text sent depends on the
						// thread culture. The message text and type are quoted through Txt_Sql,
						// and the company is inserted as it stands.
						lvSql = "EXEC I9005m " + "'" + MyCompania + "'," + "'" + Txt_Sql(ii_estacion) + "'," + "'" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "'," + "'" + Txt_Sql(ii_tipo_msg) + "'," + "'" + Txt_Sql(ii_MSG) + "'";

						ivRetorno = 0;
						Cmd.CommandText = lvSql;

						try
						{
							ivRetorno = Cmd.ExecuteNonQuery();
						}
						catch (Exception)
						{
							// A failed execute rolls back here and returns false at once. The
							// rollback is wrapped so that an error while undoing cannot replace
							// the false result.
							try
							{
								lvTran01.Rollback();
							}
							catch (Exception) { };

							return false;
						}

						// The commit is reached only after a successful execute. If Commit throws,
						// control goes to the outer catch below, which tries a rollback and then
						// falls through to the final return false.
						lvTran01.Commit();
						return true;

					}
					catch (Exception)
					{
						try
						{
							lvTran01.Rollback();
						}
						catch (Exception) { };
					}
				}

			}
			catch (Exception)
			{
				return false;
			}

			// Reached only after the inner catch has swallowed a failed commit, so the caller sees
			// false.
			return false;
		}

		/// <summary>
		/// Runs the caller-supplied query on the second connection string, then calls I9005m once
		/// for each station it returns, using the same date, type and message for every call. The
		/// query must return a column named estacion_9005. The result is false when the query
		/// yields no rows or any step throws.
		/// </summary>
		public bool actualiza_lectura_XQuery_MSG_I(string ii_Query, DateTime ii_Fecha, string ii_tipo_msg, string ii_MSG)
		{

			DataTable dt01 = new DataTable(Lee_DTName("DT01"));

			try
			{
				string lvSql = ii_Query;

				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_02))
				{
					int ivResultado = 0;

					lvConn01.Open();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					// The query text is executed exactly as given, with no quoting applied by this
					// method.
					Cmd.CommandText = lvSql;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(dt01);

					long x = dt01.Rows.Count;
					// An empty result set is reported as false, and no message is written.
					if (x <= 0) { return false; }

					string ivEstacion = "";
					for (int i = 0; i < x; i++)
					{
						// The station is trimmed before it is quoted. A missing estacion_9005
						// column throws, and the method returns false.
						ivEstacion = dt01.Rows[i]["estacion_9005"].ToString().Trim();

						lvSql = "EXEC I9005m " + "'" + MyCompania + "'," + "'" + Txt_Sql(ivEstacion) + "'," + "'" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "'," + "'" + Txt_Sql(ii_tipo_msg) + "'," + "'" + Txt_Sql(ii_MSG) + "'";
						// The same command object is reused for each row, and no transaction is
						// started here. If a call fails partway, say on the third of five
						// stations, the first two writes remain and the method returns false.
						Cmd.CommandText = lvSql;

						ivResultado = Cmd.ExecuteNonQuery();
					}

					return true;
				}

			}
			catch (Exception)
			{
			}

			return false;
		}

		public string Inserta_9000w(TELVADEX.ty_E9000w ii_E9000w, string ii_usuario, string ii_mode)
		{
			bool Resultado = false;
			string Mensaje = "";

			long ivRegAfectados = 0;
			string ivSql = "";

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					OleDbTransaction lvTran01 = lvConn01.BeginTransaction();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.Transaction = lvTran01;

					try
					{
						// Only the exact lowercase "m" selects the update. Any other mode value,
						// including "M", "" or null, builds an insert. The insert lists values by
						// position with no column names, so their order must match the table's
						// column order. It fills the creator and modifier columns with the same
						// user and the current time.
						if (ii_mode == "m")
						{
							//-Modifica un registro
							ivSql = "update reg9000w set "
								+ " fecha_ini_9000w = '" + ii_E9000w.fecha_ini_9000w.ToString("yyyy/MM/dd HH:mm:ss.fff") + "', "
								+ " fecha_fin_9000w = '" + ii_E9000w.fecha_fin_9000w.ToString("yyyy/MM/dd HH:mm:ss.fff") + "',"

								+ " jugada_max_qui_9000w = '" + ii_E9000w.jugada_max_qui_9000w.ToString() + "',"
								+ " jugada_max_pal_9000w = '" + ii_E9000w.jugada_max_pal_9000w.ToString() + "',"

								+ " jugada_max_tri_9000w = '" + ii_E9000w.jugada_max_tri_9000w.ToString() + "',"
								+ " jugada_max_td_9000w = '" + ii_E9000w.jugada_max_td_9000w.ToString() + "',"

								+ " jugada_max_p3c_9000w = '" + ii_E9000w.jugada_max_p3c_9000w.ToString() + "',"
								+ " jugada_max_p3d_9000w = '" + ii_E9000w.jugada_max_p3d_9000w.ToString() + "',"

								+ " jugada_max_p4c_9000w = '" + ii_E9000w.jugada_max_p4c_9000w.ToString() + "',"
								+ " jugada_max_p4d_9000w = '" + ii_E9000w.jugada_max_p4d_9000w.ToString() + "',"

								+ " jugada_max_comb_9000w = '" + ii_E9000w.jugada_max_comb_9000w.ToString() + "',"
								+ " jugada_max_pd_9000w = '" + ii_E9000w.jugada_max_pd_9000w.ToString() + "',"

								+ " jugada_max_L04_9000w = '" + ii_E9000w.jugada_max_L04_9000w.ToString() + "',"
								+ " jugada_max_L05_9000w = '" + ii_E9000w.jugada_max_L05_9000w.ToString() + "',"
								+ " jugada_max_L06_9000w = '" + ii_E9000w.jugada_max_L06_9000w.ToString() + "',"
								+ " jugada_max_L07_9000w = '" + ii_E9000w.jugada_max_L07_9000w.ToString() + "',"
								+ " jugada_max_L08_9000w = '" + ii_E9000w.jugada_max_L08_9000w.ToString() + "',"

								+ " jugada_max_s6_9000w = '" + ii_E9000w.jugada_max_s6_9000w.ToString() + "',"
								+ " jugada_max_cc_9000w = '" + ii_E9000w.jugada_max_cc_9000w.ToString() + "',"
								+ " jugada_max_jp_9000w = '" + ii_E9000w.jugada_max_jp_9000w.ToString() + "',"

								+ " jugada_max_q_e_9000w = '" + ii_E9000w.jugada_max_q_e_9000w.ToString() + "',"
								+ " jugada_max_p_e_9000w = '" + ii_E9000w.jugada_max_p_e_9000w.ToString() + "',"
								+ " jugada_max_pd_e_9000w = '" + ii_E9000w.jugada_max_pd_e_9000w.ToString() + "',"
								+ " jugada_max_t_e_9000w = '" + ii_E9000w.jugada_max_t_e_9000w.ToString() + "',"
								+ " jugada_max_td_e_9000w = '" + ii_E9000w.jugada_max_td_e_9000w.ToString() + "',"
								+ " jugada_max_b_e_9000w = '" + ii_E9000w.jugada_max_b_e_9000w.ToString() + "',"
								+ " jugada_max_s_e_9000w = '" + ii_E9000w.jugada_max_s_e_9000w.ToString() + "',"

								+ " jugada_max_bm_9000w = '" + ii_E9000w.jugada_max_bm_9000w.ToString() + "',"
								+ " jugada_max_bc_9000w = '" + ii_E9000w.jugada_max_bc_9000w.ToString() + "',"
								+ " jugada_max_bi_9000w = '" + ii_E9000w.jugada_max_bi_9000w.ToString() + "',"
								+ "	modifi_por_9000w = '" + Txt_Sql(ii_usuario) + "'," + "fecha_mod_9000w = '" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"

								+ " where compania_9000w =  '" + MyCompania + "'"
								+ " and grupo_c_numero_9000w =  '" + Txt_Sql(ii_E9000w.grupo_c_numero_9000w) + "'"
								+ " and loteria_9000w =  '" + Txt_Sql(ii_E9000w.loteria_9000w) + "'"

								+ "";
						}
						else
						{
							//-Crea un Registro
							ivSql = "insert into reg9000w values"
								+ "('" + MyCompania + "'"
								+ ",'" + Txt_Sql(ii_E9000w.grupo_c_numero_9000w) + "'"
								+ ",'" + Txt_Sql(ii_E9000w.loteria_9000w) + "'"
								+ ",'" + ii_E9000w.fecha_ini_9000w.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ",'" + ii_E9000w.fecha_fin_9000w.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"

								+ ",'" + ii_E9000w.jugada_max_qui_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_pal_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_tri_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_td_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_p3c_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_p3d_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_p4c_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_p4d_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_comb_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_pd_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_L04_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_L05_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_L06_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_L07_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_L08_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_s6_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_cc_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_jp_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_q_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_p_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_pd_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_t_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_td_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_b_e_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_s_e_9000w.ToString() + "'"

								+ ",'" + ii_E9000w.jugada_max_bm_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_bc_9000w.ToString() + "'"
								+ ",'" + ii_E9000w.jugada_max_bi_9000w.ToString() + "'"

								+ ",'" + Txt_Sql(ii_usuario) + "'"
								+ ",'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ",'" + Txt_Sql(ii_usuario) + "'"
								+ ",'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ")";
						}

						ivRegAfectados = 0;
						Resultado = false;
						Cmd.CommandText = ivSql;

						try
						{
							// Success is judged only by the absence of an exception. An update
							// that matches no row still commits and returns "", because the
							// affected-row count is never checked.
							ivRegAfectados = Cmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							// On failure the rollback runs before the message is built, so the
							// caller receives the text only after the partial work has been
							// undone.
							try { lvTran01.Rollback(); } catch (Exception) { };
							Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);

							return Mensaje;
						}

						// If Commit throws, the inner catch below swallows the error, and the
						// method ends at the fixed message instead of the exception text.
						lvTran01.Commit();

						return "";

					}
					catch (Exception)
					{
						try
						{
							lvTran01.Rollback();
						}
						catch (Exception) { };
					}
				}

			}
			catch (Exception e)
			{
				// Failures outside the transaction block, such as opening the connection or
				// starting the transaction, come here and return the cleaned exception message.
				Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);
				return Mensaje;
			}

			// Reached only after a swallowed commit failure. A non-empty return always means the
			// save did not complete.
			Mensaje = "@01#MSG#No Actualizo La Jugada Maxima %";
			return Mensaje;
		}

		/// <summary>
		/// Does the same job as Inserta_9000w for reg9000wk, with the same return convention of ""
		/// for success and message text for failure. This table has no lottery field, so rows are
		/// keyed by company and group only. The insert therefore has one value fewer before the
		/// dates.
		/// </summary>
		public string Inserta_9000wk(TELVADEX.ty_E9000wk ii_E9000wk, string ii_usuario, string ii_mode)
		{
			bool Resultado = false;
			string Mensaje = "";

			long ivRegAfectados = 0;
			string ivSql = "";

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					OleDbTransaction lvTran01 = lvConn01.BeginTransaction();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.Transaction = lvTran01;

					try
					{
						// The update's where clause matches on company and group only, so every
						// reg9000wk row for that group and company receives these limits.
						if (ii_mode == "m")
						{
							//-Modifica un registro
							ivSql = "update reg9000wk set "
								+ " fecha_ini_9000wk = '" + ii_E9000wk.fecha_ini_9000wk.ToString("yyyy/MM/dd HH:mm:ss.fff") + "',"
								+ " fecha_fin_9000wk = '" + ii_E9000wk.fecha_fin_9000wk.ToString("yyyy/MM/dd HH:mm:ss.fff") + "',"

								+ " jugada_max_qui_9000wk = '" + ii_E9000wk.jugada_max_qui_9000wk.ToString() + "',"
								+ " jugada_max_pal_9000wk = '" + ii_E9000wk.jugada_max_pal_9000wk.ToString() + "',"

								+ " jugada_max_tri_9000wk = '" + ii_E9000wk.jugada_max_tri_9000wk.ToString() + "',"
								+ " jugada_max_td_9000wk = '" + ii_E9000wk.jugada_max_td_9000wk.ToString() + "',"

								+ " jugada_max_p3c_9000wk = '" + ii_E9000wk.jugada_max_p3c_9000wk.ToString() + "',"
								+ " jugada_max_p3d_9000wk = '" + ii_E9000wk.jugada_max_p3d_9000wk.ToString() + "',"

								+ " jugada_max_p4c_9000wk = '" + ii_E9000wk.jugada_max_p4c_9000wk.ToString() + "',"
								+ " jugada_max_p4d_9000wk = '" + ii_E9000wk.jugada_max_p4d_9000wk.ToString() + "',"

								+ " jugada_max_comb_9000wk = '" + ii_E9000wk.jugada_max_comb_9000wk.ToString() + "',"
								+ " jugada_max_pd_9000wk = '" + ii_E9000wk.jugada_max_pd_9000wk.ToString() + "',"

								+ " jugada_max_L04_9000wk = '" + ii_E9000wk.jugada_max_L04_9000wk.ToString() + "',"
								+ " jugada_max_L05_9000wk = '" + ii_E9000wk.jugada_max_L05_9000wk.ToString() + "',"
								+ " jugada_max_L06_9000wk = '" + ii_E9000wk.jugada_max_L06_9000wk.ToString() + "',"
								+ " jugada_max_L07_9000wk = '" + ii_E9000wk.jugada_max_L07_9000wk.ToString() + "',"
								+ " jugada_max_L08_9000wk = '" + ii_E9000wk.jugada_max_L08_9000wk.ToString() + "',"

								+ " jugada_max_s6_9000wk = '" + ii_E9000wk.jugada_max_s6_9000wk.ToString() + "',"
								+ " jugada_max_cc_9000wk = '" + ii_E9000wk.jugada_max_cc_9000wk.ToString() + "',"
								+ " jugada_max_jp_9000wk = '" + ii_E9000wk.jugada_max_jp_9000wk.ToString() + "',"

								+ " jugada_max_q_e_9000wk = '" + ii_E9000wk.jugada_max_q_e_9000wk.ToString() + "',"
								+ " jugada_max_p_e_9000wk = '" + ii_E9000wk.jugada_max_p_e_9000wk.ToString() + "',"
								+ " jugada_max_pd_e_9000wk = '" + ii_E9000wk.jugada_max_pd_e_9000wk.ToString() + "',"
								+ " jugada_max_t_e_9000wk = '" + ii_E9000wk.jugada_max_t_e_9000wk.ToString() + "',"
								+ " jugada_max_td_e_9000wk = '" + ii_E9000wk.jugada_max_td_e_9000wk.ToString() + "',"
								+ " jugada_max_b_e_9000wk = '" + ii_E9000wk.jugada_max_b_e_9000wk.ToString() + "',"
								+ " jugada_max_s_e_9000wk = '" + ii_E9000wk.jugada_max_s_e_9000wk.ToString() + "',"

								+ " jugada_max_bm_9000wk = '" + ii_E9000wk.jugada_max_bm_9000wk.ToString() + "',"
								+ " jugada_max_bc_9000wk = '" + ii_E9000wk.jugada_max_bc_9000wk.ToString() + "',"
								+ " jugada_max_bi_9000wk = '" + ii_E9000wk.jugada_max_bi_9000wk.ToString() + "',"
								+ "	modifi_por_9000wk = '" + Txt_Sql(ii_usuario) + "'," + "fecha_mod_9000wk = '" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"

								+ " where compania_9000wk =  '" + MyCompania + "'"
								+ " and grupo_c_numero_9000wk =  '" + Txt_Sql(ii_E9000wk.grupo_c_numero_9000wk) + "' "

								+ "";
						}
						else
						{
							//-Crea un Registro
							ivSql = "insert into reg9000wk values"
								+ "('" + MyCompania + "'"
								+ ",'" + Txt_Sql(ii_E9000wk.grupo_c_numero_9000wk) + "'"
								+ ",'" + ii_E9000wk.fecha_ini_9000wk.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ",'" + ii_E9000wk.fecha_fin_9000wk.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"

								+ ",'" + ii_E9000wk.jugada_max_qui_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_pal_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_tri_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_td_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_p3c_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_p3d_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_p4c_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_p4d_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_comb_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_pd_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_L04_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_L05_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_L06_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_L07_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_L08_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_s6_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_cc_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_jp_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_q_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_p_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_pd_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_t_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_td_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_b_e_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_s_e_9000wk.ToString() + "'"

								+ ",'" + ii_E9000wk.jugada_max_bm_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_bc_9000wk.ToString() + "'"
								+ ",'" + ii_E9000wk.jugada_max_bi_9000wk.ToString() + "'"

								+ ",'" + Txt_Sql(ii_usuario) + "'"
								+ ",'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ",'" + Txt_Sql(ii_usuario) + "'"
								+ ",'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "'"
								+ ")";

						}

						ivRegAfectados = 0;
						Resultado = false;
						Cmd.CommandText = ivSql;

						try
						{
							// As in the reg9000w version, a result of zero affected rows is not
							// treated as an error.
							ivRegAfectados = Cmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							try { lvTran01.Rollback(); } catch (Exception) { };
							Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);

							return Mensaje;
						}

						lvTran01.Commit();

						return "";

					}
					catch (Exception)
					{
						try
						{
							lvTran01.Rollback();
						}
						catch (Exception) { };
					}
				}

			}
			catch (Exception e)
			{
				Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);
				return Mensaje;
			}

			// This is the same fixed text that Inserta_9000w returns on a swallowed commit
			// failure, so callers cannot tell the two tables apart from it.
			Mensaje = "@01#MSG#No Actualizo La Jugada Maxima %";
			return Mensaje;
		}

		/// <summary>
		/// Calls I0202 to insert, or U0202 to update, the responsible user and auto-activation flag
		/// for a user. It returns "" on success and message text otherwise, following the same
		/// transaction and catch pattern as the limit savers.
		/// </summary>
		public string Inserta_0202(TELVADEX.ty_EReg0202_E ii_EReg0202_E, string ii_mode)
		{
			bool Resultado = false;
			string Mensaje = "";
			long ivRegAfectados = 0;

			string ivSql = "";
			string ivProc = "I0202";
			// As with the limit savers, only the exact lowercase "m" chooses the update procedure,
			// and any other value chooses the insert procedure.
			if (ii_mode == "m") { ivProc = "U0202"; }

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					OleDbTransaction lvTran01 = lvConn01.BeginTransaction();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.Transaction = lvTran01;

					try
					{
						// The batch begins with the procedure name and has no EXEC keyword. Its
						// arguments are the company followed by three values quoted through
						// Txt_Sql.
						ivSql = " " + ivProc
							+ " '" + MyCompania + "'"
							+ ",'" + Txt_Sql(ii_EReg0202_E.usuario_0202) + "'"
							+ ",'" + Txt_Sql(ii_EReg0202_E.responsable_0202) + "'"
							+ ",'" + Txt_Sql(ii_EReg0202_E.activa_auto_0202) + "'";

						ivRegAfectados = 0;
						Resultado = false;
						Cmd.CommandText = ivSql;

						try
						{
							ivRegAfectados = Cmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							try { lvTran01.Rollback(); } catch (Exception) { };
							Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);

							return Mensaje;
						}

						lvTran01.Commit();

						return "";

					}
					catch (Exception)
					{
						try
						{
							lvTran01.Rollback();
						}
						catch (Exception) { };
					}
				}

			}
			catch (Exception e)
			{
				Mensaje = new TELVADEX.Lib_BELRELOR().Borra_Char_Esp(e.Message);
				return Mensaje;
			}

			Mensaje = "@01#MSG#No Actualizo El Acceso A Responsable%";
			return Mensaje;
		}

		/// <summary>
		/// Reads winning numbers for a lottery group on one calendar day through LNumGanadoresXGru
		/// and maps only the first returned row. It fills the lottery, the ten prizes and the draw,
		/// but not the date. It returns null when no row comes back or any step throws.
		/// </summary>
		public TELVADEX.ty_EPremio lee_numeros_gana_GLoteria(string ii_grupo_lot, DateTime ii_Fecha)
		{
			TELVADEX.Lib_BELRELOR LibReg = new TELVADEX.Lib_BELRELOR();

			string MySQl = "";
			string ivNumbre_01 = Lee_DTName("");
			DataTable DT01 = new DataTable("DT01" + ivNumbre_01);

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					// "yyyy-MM-dd" sends only the date part, and the dashes are literal
					// characters, so this value does not depend on the culture's date separator.
					MySQl = " LNumGanadoresXGru" + " '" + MyCompania + "'," + "'" + Txt_Sql(ii_grupo_lot) + "'," + "'" + ii_Fecha.ToString("yyyy-MM-dd") + "'";

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.CommandText = MySQl;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(DT01);
				}

				long ivRegistros01 = DT01.Rows.Count;

				if (ivRegistros01 > 0)
				{
					// The loop body returns on its first pass, so only row 0 is ever mapped.
					for (int f = 0; f < ivRegistros01; f++)
					{

						TELVADEX.ty_EPremio lvReg = new TELVADEX.ty_EPremio();

						lvReg.loteria = DT01.Rows[f]["loteria_9021"].ToString().Trim();

						// Each cast unboxes the column value, so it succeeds only when the column
						// holds an Int32. A DBNull or a different numeric type throws
						// InvalidCastException, and the method returns null.
						lvReg.premio_01 = (int)DT01.Rows[f]["premio_01_9021"];
						lvReg.premio_02 = (int)DT01.Rows[f]["premio_02_9021"];
						lvReg.premio_03 = (int)DT01.Rows[f]["premio_03_9021"];
						lvReg.premio_04 = (int)DT01.Rows[f]["premio_04_9021"];
						lvReg.premio_05 = (int)DT01.Rows[f]["premio_05_9021"];
						lvReg.premio_06 = (int)DT01.Rows[f]["premio_06_9021"];
						lvReg.premio_07 = (int)DT01.Rows[f]["premio_07_9021"];
						lvReg.premio_08 = (int)DT01.Rows[f]["premio_08_9021"];
						lvReg.premio_09 = (int)DT01.Rows[f]["premio_09_9021"];
						lvReg.premio_10 = (int)DT01.Rows[f]["premio_10_9021"];
						lvReg.sorteo = (int)DT01.Rows[f]["sorteo_9021"];
						return lvReg;

					}
				}
			}
			catch (Exception)
			{
				return null;
			}

			return null;
		}

		/// <summary>
		/// Reads one lottery's winning numbers through LNumGanadores and returns the first row as a
		/// prize record with its date, ten prizes and draw. The result is null when there are no
		/// rows or on any error.
		/// </summary>
		public TELVADEX.ty_EPremio lee_numeros_ganadores_9021(string ii_loteria, DateTime ii_Fecha, bool ii_AutoFecha)
		{
			TELVADEX.Lib_BELRELOR LibReg = new TELVADEX.Lib_BELRELOR();

			string MySQl = "";
			string ivNumbre_01 = Lee_DTName("");
			DataTable DT01 = new DataTable("DT01" + ivNumbre_01);

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					// With ii_AutoFecha set to true, the full time of day is sent. Otherwise only
					// the date is sent, so the same DateTime can select different rows depending
					// on the flag.
					if (ii_AutoFecha == true)
						MySQl = " LNumGanadores" + " '" + MyCompania + "'," + "'" + Txt_Sql(ii_loteria) + "'," + "'" + ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss") + "'";
					else
						MySQl = " LNumGanadores" + " '" + MyCompania + "'," + "'" + Txt_Sql(ii_loteria) + "'," + "'" + ii_Fecha.ToString("yyyy-MM-dd") + "'";

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.CommandText = MySQl;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(DT01);
				}

				long ivRegistros01 = DT01.Rows.Count;

				if (ivRegistros01 > 0)
				{					
					for (int f = 0; f < ivRegistros01; f++)
					{
						TELVADEX.ty_EPremio lvReg = new TELVADEX.ty_EPremio();

						// The date goes through text and back using the current culture. A DBNull
						// date becomes "" and makes Parse throw, so the method returns null.
						lvReg.fecha = DateTime.Parse(DT01.Rows[f]["fecha_9021"].ToString());

						lvReg.premio_01 = (int)DT01.Rows[f]["premio_01_9021"];
						lvReg.premio_02 = (int)DT01.Rows[f]["premio_02_9021"];
						lvReg.premio_03 = (int)DT01.Rows[f]["premio_03_9021"];
						lvReg.premio_04 = (int)DT01.Rows[f]["premio_04_9021"];
						lvReg.premio_05 = (int)DT01.Rows[f]["premio_05_9021"];
						lvReg.premio_06 = (int)DT01.Rows[f]["premio_06_9021"];
						lvReg.premio_07 = (int)DT01.Rows[f]["premio_07_9021"];
						lvReg.premio_08 = (int)DT01.Rows[f]["premio_08_9021"];
						lvReg.premio_09 = (int)DT01.Rows[f]["premio_09_9021"];
						lvReg.premio_10 = (int)DT01.Rows[f]["premio_10_9021"];
						lvReg.sorteo = (int)DT01.Rows[f]["sorteo_9021"];
						return lvReg;
						
					}
				}
			}
			catch (Exception)
			{
				return null;
			}

			return null;
		}

		/// <summary>
		/// Looks up one lottery's winning numbers by draw number through LNumGanadoresXSorteo and
		/// maps the first row the same way as lee_numeros_ganadores_9021.
		/// </summary>
		public TELVADEX.ty_EPremio lee_numeros_ganadores_9021_X_Sorteo(string ii_loteria, int ii_Num_Sorteo)
		{
			TELVADEX.Lib_BELRELOR LibReg = new TELVADEX.Lib_BELRELOR();

			string MySQl = "";
			string ivNumbre_01 = Lee_DTName("");
			DataTable DT01 = new DataTable("DT01" + ivNumbre_01);

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					// The draw number is appended unquoted as an integer literal, so a draw of 25
					// adds the text ,25 after the quoted lottery.
					MySQl = " LNumGanadoresXSorteo" + " '" + MyCompania + "'," + "'" + Txt_Sql(ii_loteria) + "'," + ii_Num_Sorteo.ToString();

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.CommandText = MySQl;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(DT01);
				}

				long ivRegistros01 = DT01.Rows.Count;

				if (ivRegistros01 > 0)
				{
					for (int f = 0; f < ivRegistros01; f++)
					{
						TELVADEX.ty_EPremio lvReg = new TELVADEX.ty_EPremio();

						lvReg.fecha = DateTime.Parse(DT01.Rows[f]["fecha_9021"].ToString());

						lvReg.premio_01 = (int)DT01.Rows[f]["premio_01_9021"];
						lvReg.premio_02 = (int)DT01.Rows[f]["premio_02_9021"];
						lvReg.premio_03 = (int)DT01.Rows[f]["premio_03_9021"];
						lvReg.premio_04 = (int)DT01.Rows[f]["premio_04_9021"];
						lvReg.premio_05 = (int)DT01.Rows[f]["premio_05_9021"];
						lvReg.premio_06 = (int)DT01.Rows[f]["premio_06_9021"];
						lvReg.premio_07 = (int)DT01.Rows[f]["premio_07_9021"];
						lvReg.premio_08 = (int)DT01.Rows[f]["premio_08_9021"];
						lvReg.premio_09 = (int)DT01.Rows[f]["premio_09_9021"];
						lvReg.premio_10 = (int)DT01.Rows[f]["premio_10_9021"];
						lvReg.sorteo = (int)DT01.Rows[f]["sorteo_9021"];
						return lvReg;

					}
				}
			}
			catch (Exception)
			{
				return null;
			}

			return null;
		}

		/// <summary>
		/// Returns the trimmed, uppercased descr_9007b for a group in reg9007b, or "" when the
		/// group is empty, no row matches, or the query fails.
		/// </summary>
		public string Lee_Descr_9007b(string ii_Campo)
		{
			// An empty group returns before any database work. A null group is not caught by this
			// check; Txt_Sql turns it into '' in the query.
			if (ii_Campo == "") return "";

			TELVADEX.Lib_BELRELOR LibReg = new TELVADEX.Lib_BELRELOR();

			string MySQl = "";
			string ivNumbre_01 = Lee_DTName("");
			DataTable DT01 = new DataTable("DT01" + ivNumbre_01);

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					MySQl = " Select descr_9007b from reg9007b "
						+ " where compania_9007b = '" + MyCompania + "'"
						+ " and  grupo_9007b = " + "'" + Txt_Sql(ii_Campo) + "'";

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.CommandText = MySQl;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(DT01);
				}

				long ivRegistros01 = DT01.Rows.Count;
				if (ivRegistros01 <= 0)
				{
					return "";
				}

				for (int f = 0; f < ivRegistros01; f++)
				{
					// Only the first matching row is read. ToUpper uses the current culture, so
					// letter casing can vary between machines.
					string ivDescr = DT01.Rows[f]["descr_9007b"].ToString().ToUpper().Trim();

					return ivDescr;
				}
			}
			catch (Exception)
			{
				return "";
			}

			return "";
		}

		/// <summary>
		/// Fetches ticket count, total sold and amount to pay for a station and date range into the
		/// three ref arguments, and returns true once row 0 has been read. Which procedure is
		/// called depends on ii_MyGBanca and ii_Work_Con_900.
		/// </summary>
		public bool TotalDeVentaDelDiaXGen(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin, string ii_Resta_Futurista, bool ii_Work_Con_900, ref int ii_cant_ticket, ref decimal ii_valor_ticket, ref decimal ii_ganara_ticket, int ii_MyGBanca)
		{

			bool ValRen = false;
			string MySQl = "";
			string ivName = "";
			int f = 0;

			// ii_Resta_Futurista must not be null. This call sits outside the try, so a null value
			// throws to the caller instead of returning false.
			ii_Resta_Futurista = ii_Resta_Futurista.Trim().ToLower();

			// For ii_MyGBanca values 6, 11, 13 and 15 the caller's flag is inverted, and every
			// other value forces it to true. For example, 6 with true becomes false and selects
			// the _W9 procedure. Any value such as 1 always uses LTotalVenta_Gen_RJF.
			if (ii_MyGBanca == 6 || ii_MyGBanca == 11 || ii_MyGBanca == 13 || ii_MyGBanca == 15)
			{
				ii_Work_Con_900 = !ii_Work_Con_900;
			}
			else
			{
				ii_Work_Con_900 = true;
			}

			if (ii_Work_Con_900 == true)
			{
				ivName = " LTotalVenta_Gen_RJF " + "'" + MyCompania + "'," + "'" + Txt_Sql(ii_estacion) + "'," + "'" + Txt_Sql(ii_fecha_ini) + "'," + "'" + Txt_Sql(ii_fecha_fin) + "'," + "'" + Txt_Sql(ii_Resta_Futurista) + "'";
			}
			else
			{
				// Only the _W9 procedure receives the extra trailing MyFDec argument, appended
				// unquoted.
				ivName = " LTotalVenta_Gen_RJF_W9 " + "'" + MyCompania + "'," + "'" + Txt_Sql(ii_estacion) + "'," + "'" + Txt_Sql(ii_fecha_ini) + "'," + "'" + Txt_Sql(ii_fecha_fin) + "'," + "'" + Txt_Sql(ii_Resta_Futurista) + "'" + "," + MyFDec.ToString();
			}

			DataTable DT01 = new DataTable(Lee_DTName("DT01"));

			try
			{
				using (OleDbConnection lvConn01 = new OleDbConnection(MyConnectionString_01))
				{
					lvConn01.Open();

					MySQl = ivName;

					OleDbCommand Cmd = lvConn01.CreateCommand();
					Cmd.CommandText = MySQl;

					OleDbDataAdapter adapter = new OleDbDataAdapter();
					adapter.SelectCommand = Cmd;
					adapter.Fill(DT01);
				}

				long ivRegistros01 = DT01.Rows.Count;

				// No rows returns false and leaves the ref arguments unchanged.
				if (ivRegistros01 <= 0)
					return false;

				for (f = 0; f < ivRegistros01; f++)
				{
					try
					{
						// Every pass reads row 0, so extra rows are never used. The casts need
						// exact Int32 and Decimal columns. If a later cast fails, values already
						// assigned stay changed, and the method can still return false.
						ii_cant_ticket = (int)DT01.Rows[0][0];
						ii_valor_ticket = (decimal)DT01.Rows[0][1];
						ii_ganara_ticket = (decimal)DT01.Rows[0][2];

						return true;
					}
					catch (Exception) { };
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Only builds the EXEC text for LLoteriasTicketRango_9011 with the company and the quoted
		/// date range, and does not run it.
		/// </summary>
		public string llena_Query_Loteria_Rango_Fecha_9011_Esp(string ii_fecha_ini, string ii_fecha_fin)
		{
			return " EXEC" + " LLoteriasTicketRango_9011 " + "'" + MyCompania + "'," + "'" + Txt_Sql(ii_fecha_ini) + "'," + "'" + Txt_Sql(ii_fecha_fin) + "'";
		}

		/// <summary>
		/// Builds the matching EXEC text for LLoteriasTicketRango_9014, with the same argument
		/// order as the _9011 builder above.
		/// </summary>
		public string llena_Query_Loteria_Rango_Fecha_9014_Esp(string ii_fecha_ini, string ii_fecha_fin)
		{
			return " EXEC" + " LLoteriasTicketRango_9014 " + "'" + MyCompania + "'," + "'" + Txt_Sql(ii_fecha_ini) + "'," + "'" + Txt_Sql(ii_fecha_fin) + "'";
		}

	}
}
