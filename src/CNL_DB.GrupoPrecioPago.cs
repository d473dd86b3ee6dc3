/*
 * Adds OleDb data-access methods to CNL_DB for price-and-payout groups, lottery groups, limits,
 * recharge records, bank groups and stations. Each method opens its own connection from
 * MyConnectionString_01 and binds MyCompania as the first '?' parameter, so every query is scoped
 * to the current company. The two write methods build an EXEC call to a procedure chosen by the
 * mode flag and run it in a transaction that commits on success and rolls back on any failure.
 * They return "" on success or a message string otherwise. The read methods fill a DataTable and
 * copy its columns into ref arguments, lists, objects or scalars, and most of them turn exceptions
 * into a default result instead of throwing.
 */
using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Security.Cryptography;



namespace TELVADEX
{	
	public partial class CNL_DB
	{
		//********************************************************* 
		public String Inserta_GruPrecioPago_Detallado (ty_Pago ii_EPago, String ii_usuario, String ii_mode)
		{
			// Saves one detailed price/payout group by calling a stored procedure. It returns ""
			// after a commit, a message cleaned by Borra_Char_Esp when opening or executing fails,
			// or the fixed "@01#MSG#..." text when some other step inside the transaction throws.
			// Flag and Cantidad are set but no result depends on them.
			Boolean Flag = false;
			String rc = "";
			String MySql_01;
			long Cantidad;
						
			String MyExec;
			
			MyExec = "I9008c" ;
			// Only the exact string "a" selects the insert procedure. Any other value, including
			// null or "A", selects the update procedure U9008c.
			if (ii_mode == "a")
			{
				 MyExec = "I9008c" ;
			}
			else
			{
				MyExec = "U9008c";
			}
						
			// The outer try handles failures in constructing or opening the connection and returns
			// the cleaned exception message. Failures after the transaction starts are handled by
			// the inner handlers.
			try
			{
				using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
				{
				
					MyConnectionODCB_01.Open();
				
					// The transaction must be attached to the command before it runs, because
					// OleDb rejects a command on a connection that has a pending transaction
					// unless the command carries that transaction.
					OleDbTransaction oledbTrans = MyConnectionODCB_01.BeginTransaction();
					OleDbCommand keys = MyConnectionODCB_01.CreateCommand();
					keys.Transaction = oledbTrans;
					
					// Any exception in this block other than an ExecuteNonQuery failure reaches
					// the catch below. That includes a null ii_EPago, or Commit itself failing.
					// The catch rolls back and falls through to the fixed failure message, not the
					// exception text.
					try
					{					
					
							// The call has the form "EXEC proc ?,?,?,?,v1,...,vN,?". The first
							// four markers are company, group, grupo and status, and the final
							// marker is the user. The roughly one hundred price and payout values
							// between them are written into the text as their ToString() output,
							// unquoted. Their order must match the procedure's parameter list
							// exactly, because nothing names them.
							MySql_01 = "EXEC " + MyExec + " ?," + 
							"?" +"," +
							"?" +"," +
							"?" +"," +

							ii_EPago.precio_quini_9008c.ToString() +"," +
							ii_EPago.paga_quini_1p_9008c.ToString() +"," +
							ii_EPago.paga_quini_2p_9008c.ToString() +"," +
							ii_EPago.paga_quini_3p_9008c.ToString() +"," +

							ii_EPago.precio_pale_9008c.ToString() +"," +
							ii_EPago.paga_pale_12_9008c.ToString() +"," +
							ii_EPago.paga_pale_13_9008c.ToString() +"," +
							ii_EPago.paga_pale_23_9008c.ToString() +"," +
							ii_EPago.paga_pale_1N_9008c.ToString() +"," +

							ii_EPago.precio_pd_9008c.ToString() +"," +
							ii_EPago.paga_pd_9008c.ToString() +"," +
							ii_EPago.paga_pd_23_9008c.ToString() +"," +
							ii_EPago.paga_pd_1N_9008c.ToString() +"," +

							ii_EPago.precio_tri_9008c.ToString() +"," +
							ii_EPago.paga_tri_9008c.ToString() +"," +
							ii_EPago.paga_tri_2do_12_9008c.ToString() +"," +
							ii_EPago.paga_tri_2do_13_9008c.ToString() +"," +
							ii_EPago.paga_tri_2do_23_9008c.ToString() +"," +
							ii_EPago.paga_tri_1N_9008c.ToString() +"," +

							ii_EPago.precio_td_9008c.ToString() +"," +
							ii_EPago.paga_td_9008c.ToString() +"," +
							ii_EPago.paga_td_2do_12_9008c.ToString() +"," +
							ii_EPago.paga_td_2do_13_9008c.ToString() +"," +
							ii_EPago.paga_td_2do_23_9008c.ToString() +"," +
							ii_EPago.paga_td_1N_9008c.ToString() +"," +

							ii_EPago.precio_p3c_9008c.ToString() +"," +
							ii_EPago.paga_p3c_9008c.ToString() +"," +
							ii_EPago.paga_p3c_2N_9008c.ToString() +"," +
							ii_EPago.paga_p3c_1N_9008c.ToString() +"," +

							ii_EPago.precio_p3d_9008c.ToString() +"," +
							ii_EPago.paga_p3d_9008c.ToString() +"," +
							ii_EPago.paga_p3d_2N_9008c.ToString() +"," +
							ii_EPago.paga_p3d_1N_9008c.ToString() +"," +
							
							ii_EPago.precio_p4c_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1211_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1122_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1123_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1234_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1111_9008c.ToString() +"," +
							ii_EPago.paga_p4c_3N_9008c.ToString() +"," +
							ii_EPago.paga_p4c_2N_9008c.ToString() +"," +
							ii_EPago.paga_p4c_1N_9008c.ToString() +"," +

							ii_EPago.precio_p4d_9008c.ToString() +"," +
							ii_EPago.paga_p4d_9008c.ToString() +"," +
							ii_EPago.paga_p4d_3N_9008c.ToString() +"," +
							ii_EPago.paga_p4d_2N_9008c.ToString() +"," +
							ii_EPago.paga_p4d_1N_9008c.ToString() +"," +

							ii_EPago.precio_q_e_9008c.ToString() +"," +
							ii_EPago.paga_q_e_1e_9008c.ToString() +"," +
							ii_EPago.paga_q_e_2e_9008c.ToString() +"," +
							ii_EPago.paga_q_e_3e_9008c.ToString() +"," +
							ii_EPago.paga_q_e_1N_9008c.ToString() +"," +

							ii_EPago.precio_p_e_9008c.ToString() +"," +
							ii_EPago.paga_p_e_12e_9008c.ToString() +"," +
							ii_EPago.paga_p_e_13e_9008c.ToString() +"," +
							ii_EPago.paga_p_e_23e_9008c.ToString() +"," +
							ii_EPago.paga_p_e_2N_9008c.ToString() +"," +
							ii_EPago.paga_p_e_1Ne_9008c.ToString() +"," +
							ii_EPago.paga_p_e_e_9008c.ToString() +"," +

							ii_EPago.precio_pd_e_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_12e_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_13e_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_23e_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_2N_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_1Ne_9008c.ToString() +"," +
							ii_EPago.paga_pd_e_e_9008c.ToString() +"," +

							ii_EPago.precio_t_e_9008c.ToString() +"," +
							ii_EPago.paga_t_e_9008c.ToString() +"," +
							ii_EPago.paga_t_e_3N_9008c.ToString() +"," +
							ii_EPago.paga_t_e_2Ne_9008c.ToString() +"," +
							ii_EPago.paga_t_e_2N_9008c.ToString() +"," +
							ii_EPago.paga_t_e_1Ne_9008c.ToString() +"," +
							
							ii_EPago.precio_td_e_9008c.ToString() +"," +
							ii_EPago.paga_td_e_9008c.ToString() +"," +
							ii_EPago.paga_td_e_3Ne_9008c.ToString() +"," +
							ii_EPago.paga_td_e_3N_9008c.ToString() +"," +
							ii_EPago.paga_td_e_2Ne_9008c.ToString() +"," +
							ii_EPago.paga_td_e_2N_9008c.ToString() +"," +
							ii_EPago.paga_td_e_1Ne_9008c.ToString() +"," +

							ii_EPago.precio_dt_9008c.ToString() +"," +
							ii_EPago.paga_dt_11_9008c.ToString() +"," +
							ii_EPago.paga_dt_12_9008c.ToString() +"," +
							ii_EPago.paga_dt_13_9008c.ToString() +"," +
							ii_EPago.paga_dt_22_9008c.ToString() +"," +
							ii_EPago.paga_dt_23_9008c.ToString() +"," +
							ii_EPago.paga_dt_33_9008c.ToString() +"," +

							ii_EPago.precio_b_e_9008c.ToString() +"," +
							ii_EPago.paga_b_e_9008c.ToString() +"," +
							ii_EPago.paga_b_e_5N_9008c.ToString() +"," +
							ii_EPago.paga_b_e_e_9008c.ToString() +"," +
							
							ii_EPago.precio_bm_9008c.ToString() + "," +
							ii_EPago.paga_bm_4e_9008c.ToString() +"," +
							ii_EPago.paga_bm_a40n_9008c.ToString() +"," +
							ii_EPago.paga_bm_d40n_9008c.ToString() +"," +

							ii_EPago.precio_bc_9008c.ToString() +"," +
							ii_EPago.paga_bc_9008c.ToString() +"," +

							ii_EPago.precio_bi_9008c.ToString() +"," +
							ii_EPago.paga_bi_9008c.ToString() +"," +

							"?";

							// OleDb binds '?' markers strictly by position and ignores the "@..."
							// names. These five AddWithValue calls must stay in the same order as
							// the markers: the four leading ones first, then the trailing user
							// marker. A null company or user is sent as "".
							keys.Parameters.AddWithValue("@compania", MyCompania ?? "");
							// Prefixing with "" turns the field into a string and makes a null
							// field bind as "" instead of failing.
							keys.Parameters.AddWithValue("@grupo_pre_pago", "" + ii_EPago.grupo_pre_pago_9008c);
							keys.Parameters.AddWithValue("@grupo", "" + ii_EPago.grupo_9008c);
							keys.Parameters.AddWithValue("@statu", "" + ii_EPago.statu_9008c);
							keys.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
												
						Cantidad = 0;						
						Flag = false;
						keys.CommandText = MySql_01;
						try	
						{
							// The affected-row count is stored but never compared. A procedure
							// that changes no rows still leads to a commit and an empty-string
							// success result.
							Cantidad = keys.ExecuteNonQuery();
						}
						catch (Exception e) 
						{
							// The rollback is wrapped in its own try so that a rollback failure
							// cannot replace the original execution error, which is what gets
							// returned.
							try
							{
								oledbTrans.Rollback();
							}
							catch (Exception rf)
							{
							}				
														
							rc      =   new Lib_BELRELOR().Borra_Char_Esp(e.Message);
							return rc;

						}
						
						// The commit happens only after a successful execution. Returning "" here
						// tells the caller the save succeeded.
						oledbTrans.Commit();
						return "";

					}
					catch (Exception r)
					{
						try
						{
							// This rollback covers failures before or after execution, for example
							// while building the command or committing. Afterwards control leaves
							// the using block and reaches the generic failure message at the end
							// of the method.
							oledbTrans.Rollback();
						}
						catch (Exception rf)
						{
						}				
					}
				}
		   }
		   catch (System.Exception e)
		   {
				// This catch is reached when the connection cannot be created or opened. The
				// provider message is cleaned with Borra_Char_Esp before it is returned.
				rc = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
				return rc;
		   }
		   //Record Graba Fallido.
				
			rc = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
			// Reached only when the inner catch swallowed an exception. The caller gets a fixed
			// message in the "@01#MSG#...%" format instead of the exception text.
			return rc;
		}
		
		//********************************************************* 
		public String Inserta_GruPrecioPago_NY_GM (ty_EGrupo_Precio_Pago_NY_GM ii_EPago_NY_GM, String ii_usuario, String ii_mode)
		{
			// Same transaction, parameter-binding and return contract as
			// Inserta_GruPrecioPago_Detallado. It saves the NY_GM layout through the I9008m and
			// U9008m procedures instead.
			Boolean Flag = false;
			String rc = "";
			String MySql_01;
			long Cantidad;
						
			String MyExec;
			
			MyExec = "I9008m";
			// As in the detailed variant, only "a" inserts and every other mode value updates.
			if (ii_mode == "a")
			{
				 MyExec = "I9008m";
			}
			else
			{
				MyExec = "U9008m";
			}
						
			try
			{
				using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
				{
				
					MyConnectionODCB_01.Open();
				
					OleDbTransaction oledbTrans = MyConnectionODCB_01.BeginTransaction();
					OleDbCommand keys = MyConnectionODCB_01.CreateCommand();
					keys.Transaction = oledbTrans;
					
					try
					{					
					
					// Unlike the detailed variant, every value here is wrapped in single quotes
					// and reaches the procedure as a string literal. The text ends with "'v_last'
					// ,?", so the final marker again takes the user parameter. Values must appear
					// in the procedure's parameter order.
					MySql_01 = "EXEC " + MyExec + " ?, " +
							"? , ? , ? , '" +
							ii_EPago_NY_GM.precio_quini_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_quini_1p_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_quini_2p_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_quini_3p_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_quini_ap_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_quini_ap_2_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_quini_ap_3_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.precio_pale_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_pale_12_9008m.ToString() + "' , '" 
							+ ii_EPago_NY_GM.paga_pale_13_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_pale_23_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_pale_1N_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.precio_pd_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_pd_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_pd_23_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_pd_1N_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.precio_tri_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_tri_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_tri_2do_12_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_tri_2do_13_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_tri_2do_23_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_tri_1N_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.precio_td_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_td_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_td_2do_12_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_td_2do_13_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_td_2do_23_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_td_1N_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.valor_jugada_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_q_e_1n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_q_e_1n_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_p_e_1n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_p_e_2n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_p_e_1n_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_p_e_2n_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_1n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_2n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_3n_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_1n_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_2n_e_9008m.ToString() + "' , '"
							+ ii_EPago_NY_GM.paga_t_e_3n_e_9008m.ToString() + "' ,"
							+ "?";

							// The positional order of the markers is company, group, grupo,
							// status, then the user bound to the trailing marker. Reordering these
							// lines would shift every key value into the wrong slot.
							keys.Parameters.AddWithValue("@compania", MyCompania ?? "");
							keys.Parameters.AddWithValue("@grupo_pre_pago", "" + ii_EPago_NY_GM.grupo_pre_pago_9008m);
							keys.Parameters.AddWithValue("@grupo", "" + ii_EPago_NY_GM.grupo_9008m);
							keys.Parameters.AddWithValue("@statu", "" + ii_EPago_NY_GM.statu_9008m);
							keys.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
												
						Cantidad = 0;						
						Flag = false;
						keys.CommandText = MySql_01;
						try	
						{
							// The row count is not checked here either. Any execution that does
							// not throw is committed.
							Cantidad = keys.ExecuteNonQuery();
						}
						catch (Exception e) 
						{
							try
							{
								oledbTrans.Rollback();
							}
							catch (Exception rf)
							{
							}				
														
							// The execution error, cleaned by Borra_Char_Esp, is returned after
							// the rollback attempt, so the caller sees why the procedure failed.
							rc      =   new Lib_BELRELOR().Borra_Char_Esp(e.Message);
							return rc;

						}
						
						oledbTrans.Commit();
						return "";

					}
					catch (Exception r)
					{
						try
						{
							oledbTrans.Rollback();
						}
						catch (Exception rf)
						{
						}				
					}
				}
		   }
		   catch (System.Exception e)
		   {
				rc = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
				return rc;
		   }
		   //Record Graba Fallido.
				
			rc = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
			// Fixed failure message used when an exception other than an open or execute failure
			// was swallowed after the transaction started.
			return rc;
		}
		
		//********************************************************* 
		//Descripcion: Lee Reg9000zea.-
		//	Nota1: Se debe enviar "" si no se si requiere busqueda especifica.-
		//	Se busca exacto el dato enviado.
		public void Lee_Conf_9000zea(String ii_Loteria, String ii_GControl, int ii_N01, int ii_Extra,
     		ref decimal rr_LGAnte, ref decimal rr_LLAnte)
		{
											
		 	// Reads the two limit values from reg9000zea for a company, control group, lottery and
		 	// a pair of numbers. The results go into the ref arguments. With no matching row or
		 	// any exception, the ref values are left as the caller passed them, except that a
		 	// partial failure can leave the first one already updated.
		 	Lib_BELRELOR Lib19n = new Lib_BELRELOR();
		 	
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
		     
            // An empty control group becomes "%", so the LIKE below matches every group. A null is
            // not widened: it is bound as "" and then matches only empty group codes. A non-empty
            // value is still a LIKE pattern, so any % or _ in it acts as a wildcard.
            if (ii_GControl == "") ii_GControl = "%";
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
		      				          
			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						
						// The lottery and group are bound as parameters, but the two int arguments
						// are concatenated into the text. Being ints, they can only add digits and
						// a sign. The marker order is company, group, lottery, matching the
						// AddWithValue calls below.
						MySqlCursor01 = " select  gvalor_max_9000zea , lvalor_max_9000zea " +
 									     " from reg9000zea " +											
										 " where compania_9000zea = ? and " +
										 " grupo_c_numero_9000zea like ? and " +										 								  
										 " loteria_9000zea = ? and " + 
										 " num_01_9000zea = " + ii_N01.ToString() + " and " +
										 " num_02_9000zea = " + ii_Extra.ToString();
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@grupo_c_numero", ii_GControl ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
					return;
			  }
			  else
			  {
                        // Every matching row overwrites both ref values, so with several rows the
                        // last row returned wins. A null column becomes "" and makes decimal.Parse
                        // throw. If the second Parse fails, rr_LGAnte already holds the new value
                        // while rr_LLAnte keeps the old one.
                        for (int yy = 0; yy < DT01Rows1; yy++)
						{
										rr_LGAnte = decimal.Parse(DataTable_01.Rows[yy]["gvalor_max_9000zea"].ToString().ToUpper());
										rr_LLAnte = decimal.Parse(DataTable_01.Rows[yy]["lvalor_max_9000zea"].ToString().ToUpper());
						}
			  } 
			  return;
			}
			catch (System.Exception zz)
			{
				// Errors are swallowed. Callers cannot tell a failed read from a missing row,
				// because in both cases the ref values they passed in remain.
				return;
			}

		}	
		
		//********************************************************* 
		//Descripcion: Lee Reg9000zfa.-
		//	Nota1: Se debe enviar "" si no se si requiere busqueda especifica.-
		//	Se busca exacto el dato enviado.
		public void Lee_Conf_9000zfa(String ii_Loteria, String ii_GControl, int ii_N01, int ii_N02, int ii_Extra,
     		ref decimal rr_LGAnte, ref decimal rr_LLAnte)
		{
											
		 	// Same lookup as Lee_Conf_9000zea, but against reg9000zfa keyed by three numbers.
		 	// ii_N01 and ii_N02 match num_01 and num_02, and ii_Extra matches num_03.
		 	Lib_BELRELOR Lib19n = new Lib_BELRELOR();
		 	
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
            // An empty control group is widened to "%" for the LIKE. A null is bound as "" and
            // matches only empty group codes.
            if (ii_GControl == "") ii_GControl = "%";
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
		      				          
			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						
						MySqlCursor01 = " select  gvalor_max_9000zfa , lvalor_max_9000zfa " +
										 " from reg9000zfa " +											
										 " where compania_9000zfa = ? and " +
 									 	 " grupo_c_numero_9000zfa like ? and " +											  								  
										 " loteria_9000zfa = ? and " + 
										 " num_01_9000zfa = " + ii_N01.ToString() + " and " +
										 " num_02_9000zfa = " + ii_N02.ToString()	+ " and " +
										 " num_03_9000zfa = " + ii_Extra.ToString();
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@grupo_c_numero", ii_GControl ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
					return;
			  }
			  else
			  {
                        // As in the zea variant, the last returned row determines both ref values,
                        // and a parse failure on the second column leaves only the first one
                        // updated.
                        for (int yy = 0; yy < DT01Rows1; yy++)
						{
										rr_LGAnte = decimal.Parse(DataTable_01.Rows[yy]["gvalor_max_9000zfa"].ToString().ToUpper());
										rr_LLAnte = decimal.Parse(DataTable_01.Rows[yy]["lvalor_max_9000zfa"].ToString().ToUpper());
						}
			  } 
			  return;
			}
			catch (System.Exception zz)
			{
				return;
			}

		}	

		//********************************************************* 
		public List<ty_Pago> Lee_Grupo_Precio_Pago()
		{
		    // Lists the company's price/payout groups through the LGPrePago procedure. It returns
		    // null, never an empty list, both when no row comes back and when anything throws.
		    // Callers must check for null.
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
			ty_Pago ELoteria1;
			    List<ty_Pago> lst = new List<ty_Pago>();			      				          

			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						MySqlCursor01 = "exec LGPrePago ?";
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
		            return null;
			  }
			  else
			  {
                        for (int yy = 0; yy < DT01Rows1; yy++)
                        {
							ELoteria1 = new ty_Pago();

							// The description column descr_9008 is stored in grupo_9008c, and the
							// group code goes to grupo_pre_pago_9008c. Both are upper-cased and
							// trimmed.
							ELoteria1.grupo_9008c = DataTable_01.Rows[yy]["descr_9008"].ToString().ToUpper().Trim();
							ELoteria1.grupo_pre_pago_9008c = DataTable_01.Rows[yy]["grupo_pre_pago_9008"].ToString().ToUpper().Trim();

							lst.Add(ELoteria1);
						}
						
						return lst;
			  } 
			}
			catch (System.Exception zz)
			{
			}
			return null;
		
		}	

		//********************************************************* 
		public List<ty_ELoteria> Lee_Grupo_Loteria()
		{
		    // Lists lottery groups through LGrupoLot_OD. It returns null on zero rows or on any
		    // exception, so one bad row discards the whole list.
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
			ty_ELoteria ELoteria1;

			    List<ty_ELoteria> lst = new List<ty_ELoteria>();			      				          

			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						MySqlCursor01 = "exec LGrupoLot_OD ?";
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
		            return null;
			  }
			  else
			  {
                        for (int yy = 0; yy < DT01Rows1; yy++)
                        {
							ELoteria1 = new ty_ELoteria();

							ELoteria1.grupo_9007 = DataTable_01.Rows[yy]["grupo_9007b"].ToString().ToUpper().Trim();
							ELoteria1.descr_9007b = DataTable_01.Rows[yy]["descr_9007b"].ToString().ToUpper().Trim();
							ELoteria1.repite_num_9007b = DataTable_01.Rows[yy]["repite_num_9007b"].ToString().ToUpper().Trim();

							// These direct (int) casts unbox the column value, so they succeed
							// only when the column arrives as Int32. A DBNull, or a value of
							// another numeric type, throws InvalidCastException, and the catch
							// then makes the method return null.
							ELoteria1.intervalo_9007b = (int)DataTable_01.Rows[yy]["intervalo_9007b"];

							ELoteria1.seg_desp_premio_9007b = (int)DataTable_01.Rows[yy]["seg_desp_premio_9007b"];
							ELoteria1.orden_9007b = (int)DataTable_01.Rows[yy]["orden_9007b"];
							ELoteria1.grupo_h_9007b = DataTable_01.Rows[yy]["grupo_h_9007b"].ToString().ToUpper().Trim();

							lst.Add(ELoteria1);
						}
						
						return lst;
			  } 
			}
			catch (System.Exception zz)
			{
			}
			return null;
		
		}	
		
		public bool lee_reg9223(String ii_Estacion, String ii_Sec_Ps, String ii_Doc_Ps,  ref E_ARecarga rr_ARecarga)
		{
		 	// Looks up one recharge record in reg9223 by company, station, sequence and document,
		 	// all bound in that positional order. It returns true when at least one row matched
		 	// and false on no match or any exception. On an exception, rr_ARecarga may already
		 	// hold some fields from the row.
		 	Lib_BELRELOR Lib19n = new Lib_BELRELOR();
		 	
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
			
			  
			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						
						
						MySqlCursor01 = " select estacion_9223, sec_ps_9223, doc_ps_9223, fecha_9223, " +
						" tipo_doc_9223, statu_9223, proveedor_9223, contrato_9223, " +
						" valor_9223, serial_9223, respuesta_9223, aceptacion_9223, " +
						" respu_por_9223, fecha_respu_9223 " +
						" from reg9223 " +
				 			" where reg9223.compania_9223 = " +
 							" ? and " +
				 			" reg9223.estacion_9223 = " +
 						" ? and " +
				 			" reg9223.sec_ps_9223 = " +
 							" ? and " +
				 			" reg9223.doc_ps_9223 = " +
 							" ?"
										 ;
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@sec_ps", ii_Sec_Ps ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@doc_ps", ii_Doc_Ps ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
					return false;		
			  }
			  else
			  {
                        // If several rows match, each overwrites the fields, so the last row wins.
                        // The date is copied as its ToString() text in the current culture's
                        // format.
                        for (int yy = 0; yy < DT01Rows1; yy++)
                        {
							rr_ARecarga.Estacion = DataTable_01.Rows[yy]["estacion_9223"].ToString().ToUpper();
							rr_ARecarga.Sec_ps = DataTable_01.Rows[yy]["sec_ps_9223"].ToString().ToUpper();
							rr_ARecarga.Doc_ps = DataTable_01.Rows[yy]["doc_ps_9223"].ToString().ToUpper();
							rr_ARecarga.SFecha = DataTable_01.Rows[yy]["fecha_9223"].ToString().ToUpper();
							rr_ARecarga.Tipo_doc = DataTable_01.Rows[yy]["tipo_doc_9223"].ToString().ToUpper();
							rr_ARecarga.statu = DataTable_01.Rows[yy]["statu_9223"].ToString().ToUpper();
							rr_ARecarga.Proveedor = DataTable_01.Rows[yy]["proveedor_9223"].ToString().ToUpper();
							rr_ARecarga.Contrato = DataTable_01.Rows[yy]["contrato_9223"].ToString().ToUpper();
							rr_ARecarga.Serial = DataTable_01.Rows[yy]["serial_9223"].ToString().ToUpper();
							// Valor is parsed from the column text with Double.Parse. A null
							// valor_9223 becomes "" and throws, and the catch then turns the
							// result into false after the earlier fields were already set.
							rr_ARecarga.Valor = Double.Parse(DataTable_01.Rows[yy]["valor_9223"].ToString().ToUpper());
							rr_ARecarga.Respuesta = DataTable_01.Rows[yy]["respuesta_9223"].ToString().ToUpper();
							rr_ARecarga.respu_por = DataTable_01.Rows[yy]["respu_por_9223"].ToString().ToUpper();
						}
						return true;
			  } 
			}
			catch (System.Exception zz)
			{
				return false;
			}

		}

		//********************************************************* 
		public E_ARecarga lee_reg9223_Serial( string ii_Serial)
		{
			
			// Fetches a recharge record by serial through L9223, with company and serial as its
			// two positional parameters. It always returns a non-null E_ARecarga, so a fresh
			// object with default fields means either "not found" or "failed", and the two cases
			// cannot be told apart.
			E_ARecarga rr_ARecarga = new E_ARecarga();
			
		    String MySqlCursor01;
		    String DTName = Lee_DTName("");
            
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
			
			  
			try
			{
			  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
			  {
						MyConnectionODCB_01.Open();
						
						
						MySqlCursor01 = " L9223 ?,?";
										 
										OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
										MyOleDbCommand01.CommandText = MySqlCursor01;
										MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
										MyOleDbCommand01.Parameters.AddWithValue("@serial", ii_Serial ?? "");

										OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
										MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

										MyOleDbDataAdapter01.Fill(DataTable_01);
						
				}
					
			  long DT01Rows1 = DataTable_01.Rows.Count;
			  if (!(DT01Rows1 > 0))
			  {
				return rr_ARecarga;
			  }
			  else
			  {
						// Only the first returned row is read, and any further rows are ignored.
						int yy = 0;
							
					  rr_ARecarga.Estacion = DataTable_01.Rows[yy]["estacion_9223"].ToString().ToUpper();
							rr_ARecarga.Sec_ps = DataTable_01.Rows[yy]["sec_ps_9223"].ToString().ToUpper();
							rr_ARecarga.Doc_ps = DataTable_01.Rows[yy]["doc_ps_9223"].ToString().ToUpper();
							rr_ARecarga.SFecha = DataTable_01.Rows[yy]["fecha_9223"].ToString().ToUpper();
							rr_ARecarga.Tipo_doc = DataTable_01.Rows[yy]["tipo_doc_9223"].ToString().ToUpper();
							rr_ARecarga.statu = DataTable_01.Rows[yy]["statu_9223"].ToString().ToUpper();
							rr_ARecarga.Proveedor = DataTable_01.Rows[yy]["proveedor_9223"].ToString().ToUpper();
							rr_ARecarga.Contrato = DataTable_01.Rows[yy]["contrato_9223"].ToString().ToUpper();
							rr_ARecarga.Serial = DataTable_01.Rows[yy]["serial_9223"].ToString().ToUpper();
							// A parse failure here jumps to the catch, which returns the same
							// object with the fields copied so far already set.
							rr_ARecarga.Valor = Double.Parse(DataTable_01.Rows[yy]["valor_9223"].ToString().ToUpper());
							rr_ARecarga.Respuesta = DataTable_01.Rows[yy]["respuesta_9223"].ToString().ToUpper();
							rr_ARecarga.respu_por = DataTable_01.Rows[yy]["respu_por_9223"].ToString().ToUpper();
							return rr_ARecarga;
			  } 
			}
			catch (System.Exception zz)
			{
				return rr_ARecarga;
			}

		}
				
		//***************************************************************
		public String Busca_GrupoBancaXUsuario(String ii_Usuario)
		{
		 	// Calling ToString() on a null user happens before the try, so a null argument throws
		 	// NullReferenceException to the caller instead of producing a fragment. A blank or
		 	// whitespace-only user returns "", which means the caller's query gets no group filter
		 	// at all.
		 	ii_Usuario = ii_Usuario.ToString().Trim();
		 	if (ii_Usuario == "")
			{
				return "";
			}
			
		 	String SqlFind = "";
		 	String SqlX = "";
		 	
		    String DTName = Lee_DTName("");
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
			  
			try
			{
				  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
				  {
								MyConnectionODCB_01.Open();
								
								// The returned text is an SQL fragment meant to be appended to
								// another query's WHERE clause, starting with " and ".
								SqlX   = "exec LGrupoB_U  ?,?";								
								
								OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
								MyOleDbCommand01.CommandText = SqlX;
								MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
								MyOleDbCommand01.Parameters.AddWithValue("@usuario", ii_Usuario);

								OleDbDataAdapter MyOleDbDataAdapter01 = new OleDbDataAdapter();
								MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

								MyOleDbDataAdapter01.Fill(DataTable_01);
								
						long DT01Rows1 = DataTable_01.Rows.Count;
						if (!(DT01Rows1 > 0))
						{
							// No groups returns the placeholder fragment, so callers that
							// concatenate the result match no group.
							return " and grupo_banca_9003 in ('ZZXX')";
						}
								
						String ii_GrupoBanca;
						String ii_Pasa = "";
						
						for (int yy = 0; yy < DT01Rows1; yy++)
                        {
							// Each group code is upper-cased, trimmed and wrapped in quotes, with
							// embedded quotes doubled and commas between entries. For example,
							// groups A and B'C yield SqlFind = 'A','B''C', and the method returns
							// " and grupo_banca_9003 in ('A','B''C')".
							ii_GrupoBanca = DataTable_01.Rows[yy]["grupo_banca_0114"].ToString().ToUpper().Trim();
							SqlFind = SqlFind +  ii_Pasa + "'" + ii_GrupoBanca.Replace("'", "''") + "'";
							ii_Pasa = ",";
						}	
				}
				SqlFind = SqlFind.ToString().Trim();
				if (SqlFind == "") SqlFind = "'ZZXX'";					
			}
			catch (Exception zz)
			{
				// Any failure falls back to the 'ZZXX' list, so the caller's query is restricted
				// instead of left unfiltered.
				SqlFind = "'ZZXX'";
			}
			return " and grupo_banca_9003 in (" + SqlFind + ")" ;
		}
		
			
		//********************************************************* 
		public String lee_Estacion(String ii_Estacion)
		{
		 	// Returns the upper-cased description of a station from reg9005 for the current
		 	// company. It returns "" when the station does not exist and also when the query
		 	// fails.
		 	Lib_BELRELOR Lib19n = new Lib_BELRELOR();
		 	
		    String MySqlCursor01;
			String MyDescr = "";
		    String DTName = Lee_DTName("");
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
						  
			try
			{
				  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
				  {
								MyConnectionODCB_01.Open();
								
								MySqlCursor01 = " select " +
								" descr_9005 " +
								" from reg9005  where compania_9005 = " +
								"? and " +
								" estacion_9005 = " +
								"?";
										
								OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
								MyOleDbCommand01.CommandText = MySqlCursor01;
								MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
								MyOleDbCommand01.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");

								OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
								MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

								MyOleDbDataAdapter01.Fill(DataTable_01);
				  }
					
				  long DT01Rows1 = DataTable_01.Rows.Count;
				  if (!(DT01Rows1 > 0))
				  {
					// sin Estacion		
					return "";
				  }
				  else
				  {
						// With more than one matching row, the description of the last row is the
						// one returned.
						for (int yy = 0; yy < DT01Rows1; yy++)
						{															
							MyDescr = DataTable_01.Rows[yy]["descr_9005"].ToString().ToUpper();
						}
						return (MyDescr);
				  } 
			}
			catch (System.Exception zz)
			{
				return "";
			}

		}
		
		
		//********************************************************* 
		public decimal lee_Estacion_FC(String ii_Estacion)
		{
		 	// Reads the min_ec_9005 value for a station through the LEstacion_FC procedure, with
		 	// company and station bound in that order. It returns 0 when there is no row, when the
		 	// value cannot be unboxed, or when any exception occurs.
		 	decimal rr_valor; 
		 	rr_valor = 0;
		 	
		 	
		    String MySqlCursor01;
		    String MyDescr = "";
		    String DTName = Lee_DTName("");
		 	DataTable DataTable_01 = new DataTable("DT01" + DTName);
						  
			try
			{
				  using (OleDbConnection MyConnectionODCB_01 = new OleDbConnection(MyConnectionString_01))
				  {
								MyConnectionODCB_01.Open();
								
								MySqlCursor01 = " exec LEstacion_FC" 
								+ " ?"
								+ ",?";
								
								OleDbCommand MyOleDbCommand01 = MyConnectionODCB_01.CreateCommand();
								MyOleDbCommand01.CommandText = MySqlCursor01;
								MyOleDbCommand01.Parameters.AddWithValue("@compania", MyCompania ?? "");
								MyOleDbCommand01.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");

								OleDbDataAdapter MyOleDbDataAdapter01 =	new OleDbDataAdapter();
								MyOleDbDataAdapter01.SelectCommand = MyOleDbCommand01;

								MyOleDbDataAdapter01.Fill(DataTable_01);
				  }
					
				  long DT01Rows1 = DataTable_01.Rows.Count;
				  if (!(DT01Rows1 > 0))
				  {
					// sin Estacion		
					return rr_valor;
				  }
				  else
				  {
						int yy = 0;
						
						// The (decimal) cast unboxes the first row's column, so it works only if
						// the provider returns a decimal type. A DBNull or another numeric type
						// throws and is turned into 0 by the catch below.
						rr_valor = (decimal)DataTable_01.Rows[yy]["min_ec_9005"];

						return rr_valor;
				  } 
			}
			catch (System.Exception zz)
			{
				// decimal.Zero is the same value as the no-row result, so a caller cannot tell a
				// missing station from a failed read.
				return decimal.Zero ;
			}

		}

	}
}
