/*
 * Reads lookup data for the current company (MyCompania) through OleDb stored procedures or a
 * query, and saves station messages. Every list reader follows the same path: it opens
 * MyConnectionString_01, binds the company first, fills a DataTable and flattens the rows into one
 * string. In that string each record starts with "$" and a record tag, its fields are joined by
 * "|", and only the very first record drops its "$". When ii_Directo is set, the result is framed
 * as "@00#code#data%" on success or "@01#code#message%" on empty or failed reads; otherwise both
 * of those cases give "". Graba_MSG_A_Est instead writes two rows through MyConnectionString_02
 * inside one transaction.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace TELVADEX
{
	public partial class CNL_DB
	{
		/// <summary>
		/// Runs LProveedores and emits one record per row, tagged "9224a" and followed by nine
		/// column values. Two rows give "9224a|P1|...|X$9224a|P2|...|Y", and the reply code is
		/// "LPV".
		/// </summary>
		public string Lee_Proveedores_C(bool ii_Directo)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			string RetData = "";
			string temp = "";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = " exec LProveedores ?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					// OleDb binds "?" placeholders by position, not by name, so the order of these
					// AddWithValue calls must match the procedure's parameter order.
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					// With no rows and ii_Directo false, the method returns "". That is the same
					// value a failed read gives, so a caller that needs to tell the two apart must
					// pass true.
					if (l_RowCount <= 0)
					{
						if (ii_Directo) return ("@01#LPV#No Existen Proveedores Activo" + "%");
						return "";
					}

					//get the fields value
					int i_CntField = 10;
					string[] iaFieldValue = new string[i_CntField];
					string NextTag = "";
					bool ib_First = true;

					ib_First = true;

					for (int i = 0; i < l_RowCount; i++)
					{
						// A fresh array per row keeps values from the previous row from carrying
						// over.
						iaFieldValue = new string[i_CntField];

						//Field Name
						iaFieldValue[0] = "9224a";
						//Field Values
						iaFieldValue[1] = Convert.ToString(DT00.Rows[i]["proveedor_9224a"]).ToUpper().Trim();
						// Convert.ToString turns a DBNull column into an empty string, so NULL
						// values become empty fields rather than throwing.
						iaFieldValue[2] = Convert.ToString(DT00.Rows[i]["descr_9224a"]).ToUpper().Trim();
						iaFieldValue[3] = Convert.ToString(DT00.Rows[i]["valor_min_9224a"]).ToUpper().Trim();
						iaFieldValue[4] = Convert.ToString(DT00.Rows[i]["valor_max_9224a"]).ToUpper().Trim();
						iaFieldValue[5] = Convert.ToString(DT00.Rows[i]["cant_num_9224a"]).ToUpper().Trim();
						iaFieldValue[6] = Convert.ToString(DT00.Rows[i]["servicio_9224a"]).ToUpper().Trim();
						iaFieldValue[7] = Convert.ToString(DT00.Rows[i]["tipo_9224p"]).ToUpper().Trim();
						// The comment column is only trimmed and keeps its original letter case.
						// Every other field is uppercased.
						iaFieldValue[8] = Convert.ToString(DT00.Rows[i]["comentario_9224a"]).Trim();
						iaFieldValue[9] = Convert.ToString(DT00.Rows[i]["trabaja_en_9224a"]).ToUpper().Trim();

						temp = "";

						for (int j = 0; j < i_CntField; j++)
						{
							NextTag = "|";

							if (j == 0)
							    NextTag = "$";

							// ib_First is set once, outside the row loop, so only the first field
							// of the first record loses its separator. With two rows whose fields
							// are T, a and T, b, the output is "T|a$T|b".
							if (ib_First)
							{
								ib_First = false;
								NextTag = "";
							}

							temp = temp + NextTag + iaFieldValue[j];
						}

						RetData += temp;
					}

					// The "@00" success frame is added only after all rows are joined, so the "%"
					// terminator appears exactly once, at the end.
					if (ii_Directo) RetData = "@00#LPV#" + RetData + "%";

					return RetData;
				}
			}
			catch (Exception)
			{
			}

			// Control reaches here only after an exception, because the catch above swallows it.
			// Which step failed (connection, procedure or a missing column) is not reported.
			if (ii_Directo) return ("@01#LPV#Tiene Problema Al Leer Proveedores Activo" + "%");
			return "";
		}

		/// <summary>
		/// Runs LTJPImpTicket and emits records tagged "9007d" with two fields each, taken from
		/// judada_9007d and grupo_imp_9007d. Replies use the code "LTJ".
		/// </summary>
		public string Lee_TJXGrupo_ParaImpTicket(bool ii_Directo)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			string RetData = "";
			string temp = "";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = "exec LTJPImpTicket ?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					if (l_RowCount <= 0)
					{
						if (ii_Directo) return ("@01#LTJ#No Existen Tipo Jugada Config por Grupo de Impresion" + "%");
						return "";
					}

					//get the fields value
					int i_CntField = 3;
					string[] iaFieldValue = new string[i_CntField];
					string NextTag = "";
					bool ib_First = true;

					ib_First = true;

					for (int i = 0; i < l_RowCount; i++)
					{
						iaFieldValue = new string[i_CntField];

						//Field Name
						iaFieldValue[0] = "9007d";
						//Field Values
						iaFieldValue[1] = Convert.ToString(DT00.Rows[i]["judada_9007d"]).ToUpper().Trim();
						// The column order here fixes the field order that readers of the "$"/"|"
						// string rely on.
						iaFieldValue[2] = Convert.ToString(DT00.Rows[i]["grupo_imp_9007d"]).ToUpper().Trim();

						temp = "";

						for (int j = 0; j < i_CntField; j++)
						{
							NextTag = "|";

							if (j == 0)
							{
								NextTag = "$";
							}


							if (ib_First)
							{
								ib_First = false;
								NextTag = "";
							}

							temp = temp + NextTag + iaFieldValue[j];
						}

						RetData += temp;
					}

					if (ii_Directo) RetData = "@00#LTJ#" + RetData + "%";

					return RetData;
				}
			}
			catch (Exception)
			{
			}

			// On this path the reply is an error text, prefixed "@01#LTJ#".
			if (ii_Directo) return ("@01#LTJ#Tiene Problema Al Leer Tipo Jugada Config por Grupo de Impresion" + "%"); 
			// Without ii_Directo, a failure and an empty result both come back as "".
			return "";
		}

		/// <summary>
		/// Runs LTipoDoc_XG for the company and the group in ii_Grupo, and emits records tagged
		/// "0013" with five fields each. Replies use the code "LTD".
		/// </summary>
		public string Lee_TipoDoc_XG(string ii_Grupo, bool ii_Directo)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			string RetData = "";
			string temp = "";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = " exec LTipoDoc_XG ?,?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
					// A null group is sent as an empty string, so the procedure still receives
					// both positional values.
					cmd.Parameters.AddWithValue("@grupo", ii_Grupo ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					if (l_RowCount <= 0)
					{
						if (ii_Directo) return ("@01#LTD#No Existen TipoDoc, Activa Para Este Dia" + "%");
						return "";
					}

					//get the fields value
					int i_CntField = 6;
					string[] iaFieldValue = new string[i_CntField];
					string NextTag = "";
					bool ib_First = true;

					ib_First = true;

					for (int i = 0; i < l_RowCount; i++)
					{
						iaFieldValue = new string[i_CntField];

						//Field Name
						iaFieldValue[0] = "0013";
						//Field Values
						iaFieldValue[1] = Convert.ToString(DT00.Rows[i]["tipo_doc_0013"]).ToUpper().Trim();
						iaFieldValue[2] = Convert.ToString(DT00.Rows[i]["descr_0013"]).ToUpper().Trim();
						iaFieldValue[3] = Convert.ToString(DT00.Rows[i]["modulo_0013"]).ToUpper().Trim();
						iaFieldValue[4] = Convert.ToString(DT00.Rows[i]["grupo_0013"]).ToUpper().Trim();
						iaFieldValue[5] = Convert.ToString(DT00.Rows[i]["d_o_c_0013"]).ToUpper().Trim();

						temp = "";

						for (int j = 0; j < i_CntField; j++)
						{
							NextTag = "|";

							if (j == 0)
							    NextTag = "$";

							if (ib_First)
							{
								ib_First = false;
								NextTag = "";
							}

							temp = temp + NextTag + iaFieldValue[j];
						}

						RetData += temp;
					}

					if (ii_Directo) RetData = "@00#LTD#" + RetData + "%";

					return RetData;
				}
			}
			catch (Exception)
			{
			}

			if (ii_Directo) return ("@01#LTD#Tiene Problema Al Leer TipoDoc, Activa Para Este Dia" + "%");
			return "";
		}

		/// <summary>
		/// Gives the same "0013" record layout and "LTD" code as Lee_TipoDoc_XG, but filters by
		/// system and user through LTipoDoc_XU. A caller cannot tell from the reply which of the
		/// two methods produced it.
		/// </summary>
		public string Lee_TipoDoc_XU(string ii_Usuario, bool ii_Directo)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			string RetData = "";
			string temp = "";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = " exec LTipoDoc_XU ?,?,?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
					// MySistema sits between company and user, matching the second of the three
					// "?" placeholders.
					cmd.Parameters.AddWithValue("@sistema", MySistema ?? "");
					cmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					if (l_RowCount <= 0)
					{
						if (ii_Directo) return ("@01#LTD#No Existen TipoDoc, Activa Para Este Dia" + "%");
						return "";
					}

					//get the fields value
					int i_CntField = 6;
					string[] iaFieldValue = new string[i_CntField];
					string NextTag = "";
					bool ib_First = true;

					ib_First = true;

					for (int i = 0; i < l_RowCount; i++)
					{
						iaFieldValue = new string[i_CntField];

						//Field Name
						iaFieldValue[0] = "0013";
						//Field Values
						iaFieldValue[1] = Convert.ToString(DT00.Rows[i]["tipo_doc_0013"]).ToUpper().Trim();
						iaFieldValue[2] = Convert.ToString(DT00.Rows[i]["descr_0013"]).ToUpper().Trim();
						iaFieldValue[3] = Convert.ToString(DT00.Rows[i]["modulo_0013"]).ToUpper().Trim();
						iaFieldValue[4] = Convert.ToString(DT00.Rows[i]["grupo_0013"]).ToUpper().Trim();
						iaFieldValue[5] = Convert.ToString(DT00.Rows[i]["d_o_c_0013"]).ToUpper().Trim();

						temp = "";

						for (int j = 0; j < i_CntField; j++)
						{
							NextTag = "|";

							if (j == 0)
							    NextTag = "$";

							if (ib_First)
							{
								ib_First = false;
								NextTag = "";
							}

							temp = temp + NextTag + iaFieldValue[j];
						}

						RetData += temp;
					}

					if (ii_Directo) RetData = "@00#LTD#" + RetData + "%";

					return RetData;
				}
			}
			catch (Exception)
			{
			}

			if (ii_Directo) return ("@01#LTD#Tiene Problema Al Leer TipoDoc, Activa Para Este Dia" + "%");
			return "";
		}

		/// <summary>
		/// Runs LUser for the company, system and user, and emits records tagged "0100" carrying
		/// the description and status. If the procedure returns several rows, each one becomes its
		/// own record. Replies use the code "LUS".
		/// </summary>
		public string Lee_Usuario(string ii_Usuario, bool ii_Directo)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			string RetData = "";
			string temp = "";

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = " exec LUser ?,?,?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
					cmd.Parameters.AddWithValue("@sistema", MySistema ?? "");
					cmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					if (l_RowCount <= 0)
					{
						// An unknown user is reported as "No Existe Usuario" only when ii_Directo
						// is set.
						if (ii_Directo) return ("@01#LUS#No Existe Usuario" + "%");
						return "";
					}

					//get the fields value
					int i_CntField = 3;
					string[] iaFieldValue = new string[i_CntField];
					string NextTag = "";
					bool ib_First = true;

					ib_First = true;

					for (int i = 0; i < l_RowCount; i++)
					{
						iaFieldValue = new string[i_CntField];

						//Field Name
						iaFieldValue[0] = "0100";

						//Field Values
						iaFieldValue[1] = Convert.ToString(DT00.Rows[i]["descr_0100"]).ToUpper().Trim();
						iaFieldValue[2] = Convert.ToString(DT00.Rows[i]["statu_0100"]).ToUpper().Trim();

						temp = "";

						for (int j = 0; j < i_CntField; j++)
						{
							NextTag = "|";

							if (j == 0)
							{
								NextTag = "$";
							}
							if (ib_First)
							{
								ib_First = false;
								NextTag = "";
							}

							temp = temp + NextTag + iaFieldValue[j];
						}

						RetData += temp;
					}

					if (ii_Directo) RetData = "@00#LUS#" + RetData + "%";

					return RetData;
				}
			}
			catch (Exception)
			{
			}

			if (ii_Directo) return ("@01#LUS#Tiene Problema Al Leer Usuario"+ "%"); 
			return "";
		}

		public string Lee_SecuenciaDeTipoDoc(string ii_Tipo_Doc)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			try
			{
				using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
				{
					conn.Open();

					ncomando = " select secuencia_0005  from reg0005 " +
								" where compania_0005 = ? and " +
								" tipo_doc_0005 = ?";

					OleDbCommand cmd = conn.CreateCommand();

					cmd.CommandText = ncomando;
					cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
					cmd.Parameters.AddWithValue("@tipo_doc", ii_Tipo_Doc ?? "");

					OleDbDataAdapter da = new OleDbDataAdapter();
					da.SelectCommand = cmd;

					da.Fill(DT00);

					long l_RowCount = DT00.Rows.Count;

					if (l_RowCount <= 0)
					{
						return "";
					}

					// Only the first row is read, so if several rows match, the rest are ignored.
					string Secuencia = Convert.ToString(DT00.Rows[0]["secuencia_0005"]).ToUpper().Trim();

					return Secuencia;
				}
			}
			catch (Exception)
			{
			}

			return "";
		}

		/// <summary>
		/// Saves a message for a station on the second connection string. It first reads the
		/// database clock, then runs I9217 and I9005m in one transaction. It returns true only when
		/// I9217 reports at least one affected row and the commit runs; any exception gives false.
		/// </summary>
		public bool Graba_MSG_A_Est(string ii_Estacion, string ii_Tipo_MSG, string ii_MSG)
		{
			string ncomando = "";
			DataTable DT00 = new DataTable(this.Lee_DTName("DT01"));

			long l_Filas = 0;

			// The local clock is kept as a fallback, used when LFecha_DB returns no rows.
			DateTime fecha_hoy = DateTime.Now;

			try
			{
				using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_02))
				{
					try
					{
						l_Filas = 0;
						conn2.Open();

						OleDbTransaction oTrans = conn2.BeginTransaction();

						OleDbCommand cmd2 = conn2.CreateCommand();
						cmd2.Transaction = oTrans;

						try
						{
							OleDbDataAdapter danx = new OleDbDataAdapter();

							ncomando = " exec LFecha_DB ";

							cmd2.CommandText = ncomando;
							danx.SelectCommand = cmd2;

							danx.Fill(DT00);

							long l_RowCount2 = DT00.Rows.Count;

							if (l_RowCount2 >= 1)
							    fecha_hoy = (DateTime)DT00.Rows[0][0];

							// The timestamp is sent as text in "yyyy/MM/dd HH:mm:ss" form. The
							// same string goes to both procedures, so the two rows carry an
							// identical time.
							string fecha_grabar = fecha_hoy.ToString("yyyy/MM/dd HH:mm:ss");

							// 'E' and 'PASARELA' are fixed literals inside the command text. Only
							// the five "?" placeholders are bound, in the order of the calls
							// below.
							ncomando = " I9217 ?,?,?,?,'E',?,'PASARELA'";

							cmd2.CommandText = ncomando;
							// The command object is reused for every step, so its parameters must
							// be cleared before each new command text. Otherwise stale values
							// would bind to the new placeholders.
							cmd2.Parameters.Clear();
							cmd2.Parameters.AddWithValue("@compania", MyCompania ?? "");
							cmd2.Parameters.AddWithValue("@fecha", fecha_grabar);
							cmd2.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
							cmd2.Parameters.AddWithValue("@tipo_msg", ii_Tipo_MSG ?? "");
							cmd2.Parameters.AddWithValue("@msg", ii_MSG ?? "");

							l_Filas = cmd2.ExecuteNonQuery();

							// A count below 1 rolls back and returns false, even if no exception
							// occurred. That includes -1, which ExecuteNonQuery gives when the
							// provider reports no row counts.
							if (l_Filas >= 1)
							{
								ncomando = "EXEC I9005m ?,?,?,'E',?";

								cmd2.CommandText = ncomando;
								cmd2.Parameters.Clear();
								cmd2.Parameters.AddWithValue("@compania", MyCompania ?? "");
								cmd2.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
								cmd2.Parameters.AddWithValue("@fecha", fecha_grabar);
								cmd2.Parameters.AddWithValue("@msg", ii_MSG ?? "");

								// The row count from I9005m is not checked. The commit runs
								// whatever number it returns, as long as no exception is raised.
								l_Filas = cmd2.ExecuteNonQuery();

								oTrans.Commit();
								return true;
							}

							oTrans.Rollback();

							System.Console.WriteLine("No Pudo Grabar Confirmacion");

							return false;
						}
						catch (Exception)
						{
							// Any exception from the date read or either insert undoes both
							// inserts, so neither row is kept.
							oTrans.Rollback();
							return false;
						}


					}
					catch (Exception)
					{
						// This catch covers failures from Open or BeginTransaction, and returns
						// false without logging.
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				// Only exceptions that escape the inner handlers reach here, for example from
				// creating or disposing the connection. Their message goes to the console.
				System.Console.WriteLine(ex.Message);
				return false;

			}
		}

	}
}
