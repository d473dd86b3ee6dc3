/*
 * Saves one station's settings row in table REG9005 over an OLE DB connection, either inserting a
 * new row or updating an existing one inside a transaction. UpdateInsert_9005 builds the SQL text
 * by concatenation. Text and flag values go through AddParameter, which attaches a positional
 * parameter to the command and returns a "?" marker, while numeric limits and coordinates are
 * written straight into the text. OLE DB binds parameters by position, and C# evaluates the
 * concatenation left to right, so the order of AddParameter calls must match the order of the
 * markers. The method relies on the class's shared MyConnectionString_01 and MyCompania members
 * and returns true once the statement has run and been committed, or false on any exception.
 */
using System;
using System.Globalization;
using System.Data.OleDb;
using Npgsql;

namespace TELVADEX
{
	public partial class CNL_DB
	{

		/// <summary>
		/// Returns true only when the statement executed and the transaction committed. Any
		/// exception from opening, building, executing or committing is caught and turned into
		/// false, so none reaches the caller. ii_modo equal to "a" selects INSERT, and any other
		/// value, null included, selects UPDATE. The affected-row count is not checked, so an
		/// UPDATE that matches no row for this company and station still returns true. ii_usuario
		/// fills the user columns and mySqlFechaClave the timestamp columns of the row.
		/// </summary>
		public bool UpdateInsert_9005(ty_EEstacion_Esp ii_estacion, string ii_usuario, string ii_modo, ref string ii_Mensaje)
		{
			string mySqlString = "";
			bool mySqlResult = false;
			bool myCommit = false;
			long RowsAffected = 0;
			string mySqlNomTabla = "";

			// The time is taken once, so every timestamp column written by this call gets the same
			// text.
			DateTime myDateTime = DateTime.Now;
			string mySqlFechaClave = "";
			// The slashes and colons in this custom format are .NET's date and time separator
			// specifiers, so the current culture decides which characters actually appear in the
			// stored text.
			mySqlFechaClave = myDateTime.ToString("yyyy/MM/dd HH:mm:ss");

			try
			{
				// The using block disposes the connection on every path out, including the return
				// statements inside the nested try and catch blocks.
				using (OleDbConnection MyAccessConection_01 = new OleDbConnection(MyConnectionString_01))
				{
					try
					{
						// A failure in Open, BeginTransaction, CreateCommand or while building the
						// SQL text lands in the catch further down and gives false before any
						// statement runs.
						MyAccessConection_01.Open();

						OleDbTransaction mySqlTx;
						// The transaction wraps a single statement, giving an explicit commit
						// point after success and a rollback when execution fails.
						mySqlTx = MyAccessConection_01.BeginTransaction();

						OleDbCommand myCommand = MyAccessConection_01.CreateCommand();
						// OLE DB refuses to execute a command on a connection with a pending local
						// transaction unless the command's Transaction is that transaction, so
						// this assignment must stay ahead of ExecuteNonQuery.
						myCommand.Transaction = mySqlTx;

						// The comparison is exact and case-sensitive: only the lowercase string
						// "a" inserts, while "A", an empty string or null fall through to UPDATE.
						if (ii_modo == "a")
						{
							// There is no column list, so values bind purely by position to the
							// table's column order. That order is MyCompania, estacion_9005,
							// descr_9005, fecha_uticket_9005, then the sec_, statu, activa_ and
							// other text fields, the numeric limits, the encabezado_ and pie_
							// lines, key_9005, and the print, licencia, coordinate and id fields,
							// ending with ii_usuario and mySqlFechaClave twice. Any change here
							// must agree with the table definition. Numbers are inlined with
							// InvariantCulture so that a value of 1500.5 is written as 1500.5 and
							// not 1500,5, which would read as two list items. terminal_id_9005 is
							// inlined with the current culture.
							mySqlString = " INSERT INTO REG9005 VALUES(" +
										   AddParameter(myCommand, MyCompania.ToString()) + "," +   //1
										   AddParameter(myCommand, ii_estacion.estacion_9005) + "," +
										   AddParameter(myCommand, ii_estacion.descr_9005) + "," +
										   AddParameter(myCommand, ii_estacion.fecha_uticket_9005.ToString("yyyy/MM/dd HH:mm:ss")) + "," +

										   AddParameter(myCommand, ii_estacion.banca_9005) + "," +  //5
										   AddParameter(myCommand, ii_estacion.sec_hacer_tick_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_pago_tick_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_trans_gasto_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_gana_ticket_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_depo_ticket_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_comirifero_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_comiventa_9005) + "," +
										   AddParameter(myCommand, ii_estacion.sec_entre_mensa_9005) + "," +
										   AddParameter(myCommand, ii_estacion.cliente_9005) + "," +

										   AddParameter(myCommand, ii_estacion.statu_9005) + "," +
										   AddParameter(myCommand, ii_estacion.reimpri_ticket_9005) + "," +
										   AddParameter(myCommand, ii_estacion.copia_ticket_9005) + "," +
										   AddParameter(myCommand, ii_estacion.venta_futura_9005) + "," +
										   AddParameter(myCommand, ii_estacion.tipo_venta_qui_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_qui_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_pale_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_tri_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_td_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_p3c_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_p3d_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_p4c_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_p4d_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_comb_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_pd_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_L04_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_L05_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_L06_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_L07_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_L08_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_s6_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_cc_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_jp_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_q_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_p_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_pd_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_t_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_td_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_b_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_s_e_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_bm_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_bc_9005) + "," +
										   AddParameter(myCommand, ii_estacion.activa_bi_9005) + "," +
										   ii_estacion.cant_max_quini_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_pale_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_tri_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_td_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_p3c_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_p3d_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_p4c_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_p4d_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_comb_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_pd_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_L04_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_L05_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_L06_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_L07_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_L08_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_s6_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_cc_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_jp_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_q_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_p_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_pd_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_t_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_td_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_b_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_s_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_bm_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_bc_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.valor_max_bi_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_vt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_rt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_bt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_ps_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_el_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_ag_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_cb_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_va_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_se_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.min_ec_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_ec_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.max_pt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.limite_cre_9005.ToString(CultureInfo.InvariantCulture) + "," +

										   AddParameter(myCommand, ii_estacion.encabezado_01_9005) + "," +
										   AddParameter(myCommand, ii_estacion.encabezado_02_9005) + "," +
										   AddParameter(myCommand, ii_estacion.encabezado_03_9005) + "," +
										   AddParameter(myCommand, ii_estacion.encabezado_04_9005) + "," +
										   AddParameter(myCommand, ii_estacion.pie_01_9005) + "," +
										   AddParameter(myCommand, ii_estacion.pie_02_9005) + "," +
										   AddParameter(myCommand, ii_estacion.pie_03_9005) + "," +
										   AddParameter(myCommand, ii_estacion.pie_04_9005) + "," +

										   AddParameter(myCommand, ii_estacion.key_9005) + "," +

										   AddParameter(myCommand, ii_estacion.tipo_impresion_9005) + "," +
										   AddParameter(myCommand, ii_estacion.licencia_num_9005) + "," +

										   ii_estacion.longitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.latitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   ii_estacion.altitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   AddParameter(myCommand, ii_estacion.local_id_9005.ToString()) + "," +
										   ii_estacion.terminal_id_9005.ToString() + "," +
										   AddParameter(myCommand, ii_estacion.tipo_terminal_9005.ToString()) + "," +
										   AddParameter(myCommand, ii_usuario) + "," +
										   AddParameter(myCommand, mySqlFechaClave) + "," +
										   AddParameter(myCommand, ii_usuario) + "," +
										   AddParameter(myCommand, mySqlFechaClave) + ")"
										;

						}
						else
						{
							// Every named column is overwritten from ii_estacion, and columns not
							// named here, such as compania_9005 and estacion_9005, keep their
							// stored values. modifi_por_9005 and fecha_mod_9005 take ii_usuario
							// and mySqlFechaClave. The two WHERE parameters are added last because
							// their markers are the final two in the text. MyCompania goes in as
							// an object and is turned into text by Convert.ToString inside
							// AddParameter.
							mySqlString = " UPDATE REG9005 SET " +
										   "descr_9005= " + AddParameter(myCommand, ii_estacion.descr_9005) + "," +
										   "fecha_uticket_9005= " + AddParameter(myCommand, ii_estacion.fecha_uticket_9005.ToString("yyyy/MM/dd HH:mm:ss")) + "," +

										   "banca_9005= " + AddParameter(myCommand, ii_estacion.banca_9005) + "," + //5
										   "sec_hacer_tick_9005= " + AddParameter(myCommand, ii_estacion.sec_hacer_tick_9005) + "," +
										   "sec_pago_tick_9005= " + AddParameter(myCommand, ii_estacion.sec_pago_tick_9005) + "," +
										   "sec_trans_gasto_9005= " + AddParameter(myCommand, ii_estacion.sec_trans_gasto_9005) + "," +
										   "sec_gana_ticket_9005= " + AddParameter(myCommand, ii_estacion.sec_gana_ticket_9005) + "," +
										   "sec_depo_ticket_9005= " + AddParameter(myCommand, ii_estacion.sec_depo_ticket_9005) + "," +
										   "sec_comirifero_9005= " + AddParameter(myCommand, ii_estacion.sec_comirifero_9005) + "," +
										   "sec_comiventa_9005= " + AddParameter(myCommand, ii_estacion.sec_comiventa_9005) + "," +
										   "sec_entre_mensa_9005= " + AddParameter(myCommand, ii_estacion.sec_entre_mensa_9005) + "," +
										   "cliente_9005= " + AddParameter(myCommand, ii_estacion.cliente_9005) + "," +

										   "statu_9005= " + AddParameter(myCommand, ii_estacion.statu_9005) + "," +
										   "reimpri_ticket_9005= " + AddParameter(myCommand, ii_estacion.reimpri_ticket_9005) + "," +
										   "copia_ticket_9005= " + AddParameter(myCommand, ii_estacion.copia_ticket_9005) + "," +
										   "venta_futura_9005= " + AddParameter(myCommand, ii_estacion.venta_futura_9005) + "," +
										   "tipo_venta_qui_9005= " + AddParameter(myCommand, ii_estacion.tipo_venta_qui_9005) + "," +

										   "activa_qui_9005= " + AddParameter(myCommand, ii_estacion.activa_qui_9005) + "," +
										   "activa_pale_9005= " + AddParameter(myCommand, ii_estacion.activa_pale_9005) + "," +
										   "activa_tri_9005= " + AddParameter(myCommand, ii_estacion.activa_tri_9005) + "," +
										   "activa_td_9005= " + AddParameter(myCommand, ii_estacion.activa_td_9005) + "," +
										   "activa_p3c_9005= " + AddParameter(myCommand, ii_estacion.activa_p3c_9005) + "," +
										   "activa_p3d_9005= " + AddParameter(myCommand, ii_estacion.activa_p3d_9005) + "," +
										   "activa_p4c_9005= " + AddParameter(myCommand, ii_estacion.activa_p4c_9005) + "," +
										   "activa_p4d_9005= " + AddParameter(myCommand, ii_estacion.activa_p4d_9005) + "," +
										   "activa_comb_9005= " + AddParameter(myCommand, ii_estacion.activa_comb_9005) + "," +
										   "activa_pd_9005= " + AddParameter(myCommand, ii_estacion.activa_pd_9005) + "," +
										   "activa_L04_9005= " + AddParameter(myCommand, ii_estacion.activa_L04_9005) + "," +
										   "activa_L05_9005= " + AddParameter(myCommand, ii_estacion.activa_L05_9005) + "," +
										   "activa_L06_9005= " + AddParameter(myCommand, ii_estacion.activa_L06_9005) + "," +
										   "activa_L07_9005= " + AddParameter(myCommand, ii_estacion.activa_L07_9005) + "," +
										   "activa_L08_9005= " + AddParameter(myCommand, ii_estacion.activa_L08_9005) + "," +
										   "activa_s6_9005= " + AddParameter(myCommand, ii_estacion.activa_s6_9005) + "," +
										   "activa_cc_9005= " + AddParameter(myCommand, ii_estacion.activa_cc_9005) + "," +
										   "activa_jp_9005= " + AddParameter(myCommand, ii_estacion.activa_jp_9005) + "," +
										   "activa_q_e_9005= " + AddParameter(myCommand, ii_estacion.activa_q_e_9005) + "," +
										   "activa_p_e_9005= " + AddParameter(myCommand, ii_estacion.activa_p_e_9005) + "," +
										   "activa_pd_e_9005= " + AddParameter(myCommand, ii_estacion.activa_pd_e_9005) + "," +
										   "activa_t_e_9005= " + AddParameter(myCommand, ii_estacion.activa_t_e_9005) + "," +
										   "activa_td_e_9005= " + AddParameter(myCommand, ii_estacion.activa_td_e_9005) + "," +
										   "activa_b_e_9005= " + AddParameter(myCommand, ii_estacion.activa_b_e_9005) + "," +
										   "activa_s_e_9005= " + AddParameter(myCommand, ii_estacion.activa_s_e_9005) + "," +
										   "activa_bm_9005= " + AddParameter(myCommand, ii_estacion.activa_bm_9005) + "," +
										   "activa_bc_9005= " + AddParameter(myCommand, ii_estacion.activa_bc_9005) + "," +
										   "activa_bi_9005= " + AddParameter(myCommand, ii_estacion.activa_bi_9005) + "," +
										   "cant_max_quini_9005= " + ii_estacion.cant_max_quini_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_pale_9005= " + ii_estacion.valor_max_pale_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_tri_9005= " + ii_estacion.valor_max_tri_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_td_9005= " + ii_estacion.valor_max_td_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_p3c_9005= " + ii_estacion.valor_max_p3c_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_p3d_9005= " + ii_estacion.valor_max_p3d_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_p4c_9005= " + ii_estacion.valor_max_p4c_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_p4d_9005= " + ii_estacion.valor_max_p4d_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_comb_9005= " + ii_estacion.valor_max_comb_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_pd_9005= " + ii_estacion.valor_max_pd_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_L04_9005= " + ii_estacion.valor_max_L04_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_L05_9005= " + ii_estacion.valor_max_L05_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_L06_9005= " + ii_estacion.valor_max_L06_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_L07_9005= " + ii_estacion.valor_max_L07_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_L08_9005= " + ii_estacion.valor_max_L08_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_s6_9005= " + ii_estacion.valor_max_s6_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_cc_9005= " + ii_estacion.valor_max_cc_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_jp_9005= " + ii_estacion.valor_max_jp_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_q_e_9005= " + ii_estacion.valor_max_q_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_p_e_9005= " + ii_estacion.valor_max_p_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_pd_e_9005= " + ii_estacion.valor_max_pd_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_t_e_9005= " + ii_estacion.valor_max_t_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_td_e_9005= " + ii_estacion.valor_max_td_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_b_e_9005= " + ii_estacion.valor_max_b_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_s_e_9005= " + ii_estacion.valor_max_s_e_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_bm_9005= " + ii_estacion.valor_max_bm_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_bc_9005= " + ii_estacion.valor_max_bc_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "valor_max_bi_9005= " + ii_estacion.valor_max_bi_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_vt_9005= " + ii_estacion.max_vt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_rt_9005= " + ii_estacion.max_rt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_bt_9005= " + ii_estacion.max_bt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_ps_9005= " + ii_estacion.max_ps_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_el_9005= " + ii_estacion.max_el_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_ag_9005= " + ii_estacion.max_ag_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_cb_9005= " + ii_estacion.max_cb_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_va_9005= " + ii_estacion.max_va_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_se_9005= " + ii_estacion.max_se_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "min_ec_9005= " + ii_estacion.min_ec_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_ec_9005= " + ii_estacion.max_ec_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "max_pt_9005= " + ii_estacion.max_pt_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "limite_cre_9005= " + ii_estacion.limite_cre_9005.ToString(CultureInfo.InvariantCulture) + "," +

										   "encabezado_01_9005= " + AddParameter(myCommand, ii_estacion.encabezado_01_9005) + "," +
										   "encabezado_02_9005= " + AddParameter(myCommand, ii_estacion.encabezado_02_9005) + "," +
										   "encabezado_03_9005= " + AddParameter(myCommand, ii_estacion.encabezado_03_9005) + "," +
										   "encabezado_04_9005= " + AddParameter(myCommand, ii_estacion.encabezado_04_9005) + "," +
										   "pie_01_9005= " + AddParameter(myCommand, ii_estacion.pie_01_9005) + "," +
										   "pie_02_9005= " + AddParameter(myCommand, ii_estacion.pie_02_9005) + "," +
										   "pie_03_9005= " + AddParameter(myCommand, ii_estacion.pie_03_9005) + "," +
										   "pie_04_9005= " + AddParameter(myCommand, ii_estacion.pie_04_9005) + "," +

										   "key_9005= " + AddParameter(myCommand, ii_estacion.key_9005) + "," +

										   "tipo_impresion_9005= " + AddParameter(myCommand, ii_estacion.tipo_impresion_9005) + "," +
										   "licencia_num_9005= " + AddParameter(myCommand, ii_estacion.licencia_num_9005) + "," +

										   "longitud_9005= " + ii_estacion.longitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "latitud_9005= " + ii_estacion.latitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "altitud_9005= " + ii_estacion.altitud_9005.ToString(CultureInfo.InvariantCulture) + "," +
										   "local_id_9005 = " + AddParameter(myCommand, ii_estacion.local_id_9005.ToString()) + "," +
										   "terminal_id_9005= " + ii_estacion.terminal_id_9005.ToString() + "," +
										   "tipo_terminal_9005 = " + AddParameter(myCommand, ii_estacion.tipo_terminal_9005.ToString()) + "," +

										   "modifi_por_9005= " + AddParameter(myCommand, ii_usuario) + "," +
										   "fecha_mod_9005= " + AddParameter(myCommand, mySqlFechaClave) + " " +
										   "Where compania_9005 = " + AddParameter(myCommand, MyCompania) + " and  " +
										   "estacion_9005 = " + AddParameter(myCommand, ii_estacion.estacion_9005);
						}

						// These are reset just before execution so that they hold only the outcome
						// of this statement.
						RowsAffected = 0;
						myCommit = false;

						// The text now holds one "?" for each parameter already attached to
						// myCommand, because each AddParameter call both added a parameter and
						// returned its marker in the same step.
						myCommand.CommandText = mySqlString;
						try
						{
							// Any error the provider raises here, for example a text parameter its
							// column cannot convert or an inlined number the SQL parser rejects,
							// goes to the catch below, which rolls back and returns false.
							RowsAffected = myCommand.ExecuteNonQuery();
							// Commit runs only after ExecuteNonQuery has returned, so a failed
							// statement leaves nothing committed. A Commit that throws also goes
							// to the catch below.
							mySqlTx.Commit();
							myCommit = true;
							// Returning from inside the using block still disposes the connection,
							// now that the commit has completed.
							return true;
						}
						catch (System.Exception err)
						{
							try
							{
								// Rollback has its own try because it can throw as well, for
								// example when the connection has already dropped. Such a failure
								// is ignored and the method still returns false.
								mySqlTx.Rollback();
							}
							catch (System.Exception oError)
							{
							}
							return false;
						}
					}
					catch (System.Exception err)
					{
						// This catch is reached when opening the connection, starting the
						// transaction or building the SQL throws, for instance a
						// NullReferenceException from a null ii_estacion. No statement has run at
						// that point.
						return false;
					}
				}

			}
			catch (System.Exception err1)
			{
				// This catches failures outside the inner try, such as an OleDbConnection
				// constructor that rejects a malformed MyConnectionString_01.
				return false;
			}
		}

		/// <summary>
		/// Appends one parameter to ii_command and returns the "?" marker to splice into the SQL at
		/// the same spot. OLE DB ignores parameter names and binds by position, so the repeated
		/// name "?" is harmless, and only the call order matters. Every value is sent as a string
		/// produced by Convert.ToString. That turns a null into an empty string rather than a
		/// database NULL, and formats numbers and dates with the current culture. The database must
		/// therefore accept text for each column bound this way.
		/// </summary>
		private static string AddParameter(OleDbCommand ii_command, object ii_valor)
		{
			ii_command.Parameters.AddWithValue("?", Convert.ToString(ii_valor));
			return "?";
		}
	}
}
