/*
 * Computes a seller's commission, loads a lottery record, clears and inserts report-parameter
 * rows, lists lotteries from a caller-supplied query, and totals paid special prizes, all through
 * OLE DB against MyConnectionString_01. Each method opens and disposes its own connection. Most
 * bind positional '?' parameters through Agrega_Parametro, starting with the company value, then
 * either fill a DataTable or run a non-query inside a transaction. Errors are caught and turned
 * into a return value (0, false, null, an empty list or -1) instead of being rethrown, so callers
 * only see the outcome. Insert_r004 writes its row only after Delete_r001 has succeeded for the
 * same user.
 */
using System;
using System.Data;
using Npgsql;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Web.Mail;
using System.Linq;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        #region Modulo de Defect
		/// <summary>
		/// Devuelve comision calculada para el rifero.
		/// </summary>
		/// <param name="ii_Fecha_Ini"> Fecha de Inicio de la consulta</param>
		/// <param name="ii_Fecha_Fin"> Fecha de fin de la consulta</param>
		/// <param name="ii_Grupo">Grupo que para realizar la consulta, si se envia como "" - El Store Procedure</param>
		/// <param name="ii_Estacion"> Estacion que para realizar la consulta, si se envia como "" - El Store Procedure</param>
		/// <param name="ii_AutoFecha"> Determina si se le aplica o no un formato a la fecha. 
		/// si es >true< se envia entonces en formato yyyy/MM/dd HH:mm:ss, en caso contrario 
		/// se envia en formato yyyy/MM/dd y se le aplica el texto 23:59:59 a la fecha de fin</param>
		/// <returns>Devuelve comision calculada para el rifero.</returns>
		public decimal lee_Comision_Rifero(DateTime ii_Fecha_Ini,DateTime ii_Fecha_Fin,string ii_Grupo,string ii_Estacion,string ii_reg,bool ii_AutoFecha)
		{
			// An empty group is sent as the wildcard '%' instead of an empty string; the station
			// is passed through unchanged even when empty.
			if(ii_Grupo == "") ii_Grupo = "%";
			// ii_reg is concatenated into the procedure name below, so any value with a non-digit
			// character is refused with a commission of 0 before any SQL text is built.
			if (ii_reg == null || !ii_reg.All(char.IsDigit)) return 0;
			string MySql ="";
			string MyFecha_Ini = "";
			string MyFecha_Fin = "";
			// The TV variables hold the per-category totals from the first procedure, and the pr
			// variables below hold the matching rates from LComision. They pair by position in the
			// product block, for example TVQui with prq, TVComb with prcd and TVL04 with prl4.
			decimal TVQui = 0, TVPal = 0, TVTri = 0, TVTD = 0, TV3C = 0, TV3D = 0, TV4C = 0, TV4D = 0, TVComb = 0, TVPD = 0, TVL04 = 0;
			decimal TVL05 = 0, TVL06 = 0, TVL07 = 0, TVL08 = 0, TVS6 = 0, TVCC = 0, TVJP = 0, TVQE = 0, TVPE = 0, TVPDE = 0, TVTE = 0, TVTDE = 0;
			decimal TVBE = 0, TVSE = 0, TVBM = 0, TVBC = 0, TVBI = 0;

            decimal prq = 0, prp = 0, prt = 0, prtd = 0, pr3c = 0, pr3d = 0, pr4c = 0, pr4d = 0, prcd = 0, prpd = 0, prl4 = 0;
            decimal prl5 = 0, prl6 = 0, prl7 = 0, prl8 = 0, prs6 = 0, prcc = 0, prjp = 0, prqe = 0, prpe = 0, prpde = 0;
            decimal prte = 0, prtde = 0, prbe = 0, prse = 0, prbm = 0, prbc = 0, prbi = 0;

            // These products are left unassigned here because every one is assigned after the
            // using block, before the sum reads it.
            decimal primaQui , primaPal , primaTri , primaTD , prima3C , prima3D , prima4C , prima4D;
            decimal primaComb, primaPD , primal04 , primal05 , primal06 , primal07 , primal08 , primaS6 , primaCC , primaJP , primaQE , primaPE , primaPDE ;
            decimal primaTE , primaTDE , primaBE , primaSE , primaBM , primaBC , primaBI, totalTicket;

            if(ii_AutoFecha)
            {
                // With ii_AutoFecha set, the caller's times are kept to the second on both bounds.
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd");
                // Without ii_AutoFecha, the start carries only the date, and the end is stretched
                // to 23:59:59 so sales made during the final day fall inside the range.
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59";
            }
            // The procedure name is built as LVTA plus the digits of ii_reg plus _Det. It takes
            // five positional values, bound below in this order: company, station, group, start,
            // end.
            MySql = " EXEC LVTA" + ii_reg + "_Det ?,?,?,?,?" ;
            
            // ii_reg = 9014 => Cerrado Historico
            // ii_reg = 9013 => Abierto - Activo
		
			DataTable MyTable = new DataTable(Lee_DTName("DT01"));
            // This outer try turns every failure into a commission of 0, including the exception
            // rethrown by the inner catch.
            try
			{
                // The using block disposes the connection on every exit path, including the early
                // returns of 0 inside it.
                using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyCon1.Open();
                        // Obtiene los valores de los ticket del perido a calcular la comision.
                        OleDbCommand cmnd = MyCon1.CreateCommand();
                        cmnd.CommandText = MySql;
                        // OLE DB binds '?' markers by position, so these five calls must stay in
                        // the same order as the procedure's parameters.
                        Agrega_Parametro(cmnd, MyCompania);
                        Agrega_Parametro(cmnd, ii_Estacion);
                        Agrega_Parametro(cmnd, ii_Grupo);
                        Agrega_Parametro(cmnd, MyFecha_Ini);
                        Agrega_Parametro(cmnd, MyFecha_Fin);
                        OleDbDataAdapter ocmd = new OleDbDataAdapter();
                        ocmd.SelectCommand = cmnd;
                        ocmd.Fill(MyTable);
                        // If the sales procedure returns no rows, the method returns 0 without
                        // querying the rates.
                        long trows = MyTable.Rows.Count;
                        if (trows <= 0)
                            return 0;
                        // Each pass overwrites the totals, so when several rows come back only the
                        // last row's values reach the calculation. A DBNull or non-decimal column
                        // makes the cast throw, which ends in the outer catch and returns 0.
                        for (int i = 0; i < trows; i++)
                        {
                            TVQui = (decimal)MyTable.Rows[i]["TVQui"];
                            TVPal = (decimal)MyTable.Rows[i]["TVPal"];
                            TVTri = (decimal)MyTable.Rows[i]["TVTri"];
                            TVTD = (decimal)MyTable.Rows[i]["TVTD"];
                            TV3C = (decimal)MyTable.Rows[i]["TV3C"];
                            TV3D = (decimal)MyTable.Rows[i]["TV3D"];
                            TV4C = (decimal)MyTable.Rows[i]["TV4C"];
                            TV4D = (decimal)MyTable.Rows[i]["TV4D"];
                            TVComb = (decimal)MyTable.Rows[i]["TVComb"];
                            TVPD = (decimal)MyTable.Rows[i]["TVPD"];
                            TVL04 = (decimal)MyTable.Rows[i]["TVL04"];
                            TVL05 = (decimal)MyTable.Rows[i]["TVL05"];
                            TVL06 = (decimal)MyTable.Rows[i]["TVL06"];
                            TVL07 = (decimal)MyTable.Rows[i]["TVL07"];
                            TVL08 = (decimal)MyTable.Rows[i]["TVL08"];
                            TVS6 = (decimal)MyTable.Rows[i]["TVS6"];
                            TVCC = (decimal)MyTable.Rows[i]["TVCC"];
                            TVJP = (decimal)MyTable.Rows[i]["TVJP"];
                            TVQE = (decimal)MyTable.Rows[i]["TVQE"];
                            TVPE = (decimal)MyTable.Rows[i]["TVPE"];
                            TVPDE = (decimal)MyTable.Rows[i]["TVPDE"];
                            TVTE = (decimal)MyTable.Rows[i]["TVTE"];
                            TVTDE = (decimal)MyTable.Rows[i]["TVTDE"];
                            TVBE = (decimal)MyTable.Rows[i]["TVBE"];
                            TVSE = (decimal)MyTable.Rows[i]["TVSE"];
                            TVBM = (decimal)MyTable.Rows[i]["TVBM"];
                            TVBC = (decimal)MyTable.Rows[i]["TVBC"];
                            TVBI = (decimal)MyTable.Rows[i]["TVBI"];
                        }

					
                        // A fresh table is used so the rate columns are not merged into the sales
                        // result left in the previous one.
                        MyTable = new DataTable(Lee_DTName("DT01"));
                        //Lee primas.
                        if (ii_reg == "9014")
                            MySql = " EXEC LComision ?, ?, ?,'H'";
                        else
                            MySql = " EXEC LComision ?, ?, ?,'A'";
                        
                        // The same command object is reused for the rate query. Without
                        // Parameters.Clear, the five earlier values would stay bound ahead of the
                        // three new ones.
                        cmnd.CommandText = MySql;
                        cmnd.Parameters.Clear();
                        Agrega_Parametro(cmnd, MyCompania);
                        Agrega_Parametro(cmnd, ii_Estacion);
                        // The rates are looked up with the end of the period only, always in full
                        // date-time format, whatever ii_AutoFecha says.
                        Agrega_Parametro(cmnd, ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        ocmd = new OleDbDataAdapter();
                        ocmd.SelectCommand = cmnd;
                        ocmd.Fill(MyTable);
                        trows = MyTable.Rows.Count;
                        // If no rate row comes back, the commission is 0 even when sales were
                        // found.
                        if (trows <= 0)
                            return 0;
                        // As with the totals, the last rate row wins when several are returned.
                        for (int i = 0; i < trows; i++)
                        {
                            prq = (decimal)MyTable.Rows[i]["prq"];
                            prp = (decimal)MyTable.Rows[i]["prp"];
                            prt = (decimal)MyTable.Rows[i]["prt"];
                            prtd = (decimal)MyTable.Rows[i]["prtd"];
                            pr3c = (decimal)MyTable.Rows[i]["pr3c"];
                            pr3d = (decimal)MyTable.Rows[i]["pr3d"];
                            pr4c = (decimal)MyTable.Rows[i]["pr4c"];
                            pr4d = (decimal)MyTable.Rows[i]["pr4d"];
                            prcd = (decimal)MyTable.Rows[i]["prcd"];
                            prpd = (decimal)MyTable.Rows[i]["prpd"];
                            prl4 = (decimal)MyTable.Rows[i]["prl4"];
                            prl5 = (decimal)MyTable.Rows[i]["prl5"];
                            prl6 = (decimal)MyTable.Rows[i]["prl6"];
                            prl7 = (decimal)MyTable.Rows[i]["prl7"];
                            prl8 = (decimal)MyTable.Rows[i]["prl8"];
                            prs6 = (decimal)MyTable.Rows[i]["prs6"];
                            prcc = (decimal)MyTable.Rows[i]["prcc"];
                            prjp = (decimal)MyTable.Rows[i]["prjp"];
                            prqe = (decimal)MyTable.Rows[i]["prqe"];
                            prpe = (decimal)MyTable.Rows[i]["prpe"];
                            prpde = (decimal)MyTable.Rows[i]["prpde"];
                            prte = (decimal)MyTable.Rows[i]["prte"];
                            prtde = (decimal)MyTable.Rows[i]["prtde"];
                            prbe = (decimal)MyTable.Rows[i]["prbe"];
                            prse = (decimal)MyTable.Rows[i]["prse"];
                            prbm = (decimal)MyTable.Rows[i]["prbm"];
                            prbc = (decimal)MyTable.Rows[i]["prbc"];
                            prbi = (decimal)MyTable.Rows[i]["prbi"];
                        }
                    }
                    catch (Exception Ex)
                    {
                        // The rethrow reaches the outer catch, which returns 0. Callers therefore
                        // cannot tell a database error from a genuine zero commission.
                        throw;
                    }
                }

				// Each category's total is multiplied by its own rate. For example, TVQui = 100
				// and prq = 0.05 give primaQui = 5.
				primaQui = TVQui * prq;
				primaPal = TVPal * prp;
                primaPD = TVPD * prpd;
				primaTri = TVTri * prt;
				primaTD = TVTD * prtd;
				prima3C = TV3C * pr3c;
				prima3D = TV3D * pr3d;
				prima4C = TV4C * pr4c;
				prima4D = TV4D * pr4d;
				primaComb = TVComb * prcd;
                primal04 = TVL04 * prl4;
                primal05 = TVL05 * prl5;
                primal06 = TVL06 * prl6;
                primal07 = TVL07 * prl7;
                primal08 = TVL08 * prl8;
                primaS6 = TVS6 * prs6;
				primaCC = TVCC * prcc;
				primaJP = TVJP * prjp;
				primaQE = TVQE * prqe;
				primaPE = TVPE * prpe;
				primaPDE = TVPDE * prpde;
				primaTE = TVTE * prte;
				primaTDE = TVTDE * prtde;
				primaBE = TVBE * prbe;
				primaSE = TVSE * prse;
				primaBM = TVBM * prbm;
				primaBC = TVBC * prbc;
				primaBI = TVBI * prbi;
					
				// The commission is the sum of all 28 products. For example, if only Qui (100 at
				// 0.05) and Pal (40 at 0.1) are non-zero, the result is 5 + 4 = 9.
				totalTicket = primaQui + primaPal + primaTri + primaTD + prima3C + prima3D + prima4C + prima4D + primaComb + primaPD + 
                              primal04 + primal05 + primal06 + primal07 + primal08 + primaS6 + primaCC + primaJP + primaQE + primaPE + primaPDE + 
                              primaTE + primaTDE + primaBE + primaSE + primaBM + primaBC + primaBI;
				return totalTicket;
			}
			catch(Exception Ex)
			{
				// Connection, cast or procedure failures all come back as 0.
				return 0;
			}
		}
        #endregion


        #region Manejo Loterias y apuestas - GP
        /// <summary>
        /// Indica si una Loteria - GP existe
        /// </summary>
        /// <param name="ii_Loteria">Codigo de Loteria- GP</param>
        /// <param name="rr_Loteria">Regresa , si existe los datos de la Loteria</param>
        public bool lee_loteria_GP(string ii_Loteria, ref ty_ELoteria rr_Loteria)
        {
            // The out record is replaced first, so every false return hands the caller an empty
            // record rather than whatever it passed in.
            rr_Loteria = new ty_ELoteria();
            ii_Loteria = ii_Loteria.ToString().Trim(); ;
            // A blank code after trimming returns false without touching the database.
            if (ii_Loteria == "")
                return false;

            Lib_BELRELOR myLib = new Lib_BELRELOR();

            string MySql = "";
            string MyTDT = Lee_DTName("");
            string cMyTDT = "";
            // The table name is "DT01" followed by whatever Lee_DTName returns for an empty
            // argument.
            DataTable MyTable = new DataTable("DT01" + MyTDT);
            try
            {
                // The connection is closed when this block ends; the rows read below come from the
                // filled DataTable, not from the live connection.
                using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCon1.Open();
                    MySql = " EXEC LLoteria_GP ?,?";
                    OleDbCommand cmnd2 = MyCon1.CreateCommand();
                    cmnd2.CommandText = MySql;
                    Agrega_Parametro(cmnd2, MyCompania);
                    // LLoteria_GP receives the company and the trimmed lottery code, in that
                    // order.
                    Agrega_Parametro(cmnd2, ii_Loteria);
                    OleDbDataAdapter ocmd2 = new OleDbDataAdapter();
                    ocmd2.SelectCommand = cmnd2;
                    ocmd2.Fill(MyTable);
                }
                long xrows = MyTable.Rows.Count;
                // No matching row means the lottery does not exist, and the method returns false.
                if (xrows <= 0)
                    return false;
                // The code is stored as the caller passed it (trimmed), not read back from the
                // row.
                rr_Loteria.loteria_9007 = ii_Loteria;
                rr_Loteria.descr_9007 = MyTable.Rows[0]["descr_9007"].ToString().ToUpper().Trim();
                rr_Loteria.grupo_9007 = MyTable.Rows[0]["grupo_9007"].ToString().ToUpper().Trim();
                rr_Loteria.statu_9007 = MyTable.Rows[0]["statu_9007"].ToString().ToUpper().Trim();

                rr_Loteria.tipo_combinacion_9007 = MyTable.Rows[0]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                // int.Parse throws on a null column (which ToString turns into empty text) or on
                // non-numeric text. The catch below then returns false, even though some fields
                // are already filled.
                rr_Loteria.numeros_max_9007 = int.Parse(MyTable.Rows[0]["numeros_max_9007"].ToString().ToUpper().Trim());
                rr_Loteria.cantidad_num_9007 = int.Parse(MyTable.Rows[0]["cantidad_num_9007"].ToString().ToUpper().Trim());
                // The starting number defaults to 1 and is overwritten only when the column is not
                // DBNull.
                rr_Loteria.empieza_en_9007b = 1;
                if (MyTable.Rows[0]["empieza_en_9007b"] != DBNull.Value)
                    rr_Loteria.empieza_en_9007b = int.Parse(MyTable.Rows[0]["empieza_en_9007b"].ToString().ToUpper().Trim());
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }
        #endregion
        #region Manejo Parametros de Inicio de Corrida del Procesador de Reportes
		/// <summary>
		/// Elimina el Registro de r007 Asociado al Usuarios
		/// </summary>
		/// <param name="ii_usuario">Nombre de Usuario del Crear Reporte</param>
		public bool Delete_r007(string ii_usuario)
		{
			// Manejando Procedimientos Almacenados
			string MySql ="";
			bool MyResultado=false;
			bool Commit=false;
			Int64 rowsAfected=0;
			string MyRes="";
			DateTime t1 = DateTime.Now;
			string r =""; //0 que cambie de estado
			r = t1.ToString("yyyy/MM/dd HH:mm:ss");
			string tlibreria = "BNL";
			try
			{
				using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
				{
					// Conecta y Hace el Commit de la Transaccion
					MyCon1.Open();
					// The single Limpia_r007 call runs inside a transaction that is committed only
					// after ExecuteNonQuery returns without throwing.
					OleDbTransaction MyTran1 = MyCon1.BeginTransaction();
					OleDbCommand MyComm = MyCon1.CreateCommand();
					MyComm.Transaction = MyTran1;
					MyRes = "EXEC Limpia_r007 ?,?";
					rowsAfected =0;
					Commit =false;
                    MyComm.CommandText = MyRes;
                    // This method takes the company from Lee_MyCompania() rather than the
                    // MyCompania field used by the readers.
                    Agrega_Parametro(MyComm, Lee_MyCompania());
                    Agrega_Parametro(MyComm, ii_usuario);
                    // The affected-row count is not checked, so success means "no exception", even
                    // when nothing was deleted.
                    try
                    {
                        // Manejo de Errores
                        rowsAfected = MyComm.ExecuteNonQuery();
                        // Commit de la Transaccion
                        MyTran1.Commit();
                        Commit=true;
                        MyResultado = true;
                        return MyResultado;
                    }
                    catch (Exception Ex)
                    {
                        // Hace Rollback
                        try
                        {
                            // A failing rollback is swallowed so the method still returns false
                            // instead of throwing.
                            MyTran1.Rollback();
                        }
                        catch (Exception Ex1)
                        {
                        }
                        MyResultado = false;
                        return MyResultado;
                    }
				}
			}
			catch (Exception Ex)
			{
				// This catch covers failures that happen before the inner try, such as opening the
				// connection or starting the transaction.
				MyResultado = false;
				return MyResultado;
			}
		}
        #endregion

        
		/// <summary>
		/// Accede a la tabla Loteria y devuelve el Dataset asociado al mismo
		/// dado por la cadena Query
		/// </summary>
		/// <param name="ii_MySql">Query</param>
		public List<ty_ELoteria> Lee_Dif_loteriaXQuery(string ii_MySql)
		{
			// The caller's text is executed exactly as given, with no parameters bound.
			List<ty_ELoteria> MyResultado = new List<ty_ELoteria>();
			bool MyRes =false;
			string MySql ="";
			int MyPosi =-1;
			int i=0;
			string cMySql = "";
			cMySql =ii_MySql;
			DataTable MyTable = new DataTable(Lee_DTName("DT01"));
			try
			{
                using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCon1.Open();
                    OleDbCommand cmnd2 = MyCon1.CreateCommand();
                    // The query must return the columns loteria_9007, descr_9007 and grupo_9007; a
                    // row missing any of them is skipped by the per-row catch.
                    cmnd2.CommandText = cMySql;
                    OleDbDataAdapter ocmd2 = new OleDbDataAdapter();
                    ocmd2.SelectCommand = cmnd2;
                    ocmd2.Fill(MyTable);
                    long xrows = MyTable.Rows.Count;
                    // An empty result returns null, whereas a failure at the connection or query
                    // level returns the empty list below. Callers have to handle both.
                    if (xrows <= 0)
                        return null;

                    for (i = 0; i < xrows; i++)
                    {
                        // Each row is built inside its own try, so one bad row is dropped and the
                        // remaining rows are still added.
                        try
                        {
                            ty_ELoteria MyEloteria = new ty_ELoteria();
                            MyEloteria.loteria_9007 = MyTable.Rows[i]["loteria_9007"].ToString().Trim();
                            MyEloteria.descr_9007 = MyTable.Rows[i]["descr_9007"].ToString().Trim();
                            MyEloteria.grupo_9007 = MyTable.Rows[i]["grupo_9007"].ToString().Trim();
                            MyResultado.Add(MyEloteria);
                        }
                        catch (Exception Ex)
                        {
                        }
                    }
                }
			}
			catch (Exception Ex)
			{
			}
			// On success this list holds one entry per readable row, in the order the query
			// returned them.
			return MyResultado;
		}

        #region Manejo Reportes - Busqueda de Boletos
		/// <summary>
		/// Elimina parametros de Reportes Generate para Busqueda de Premios
		/// </summary>
		/// <param name="ii_usuario">Usuario que hace la busqueda del Premio</param>
		public bool limpia_tabla_r004(string ii_usuario)
		{
			// Manejando Procedimientos Almacenados
			string MySql ="";
			bool MyResultado=false;
			bool Commit=false;
			Int64 rowsAfected=0;
			string MyRes="";
			DateTime t1 = DateTime.Now;
			string r =""; //0 que cambie de estado
			r = t1.ToString("yyyy/MM/dd HH:mm:ss");
			string tlibreria = "BNL";
			// The timeout configured for type "BTT" is read before connecting. It replaces the
			// command's default only when it exceeds MyTimeOut_Defect, so a smaller or equal value
			// leaves the default in place.
			int MyTiempo = Lee_conf_TimeOutXTipo("BTT");
			try
			{
				using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
				{
					// Conecta y Hace el Commit de la Transaccion
					MyCon1.Open();
					// The Limpia_r004 call is committed only after it runs without an exception;
					// otherwise it is rolled back.
					OleDbTransaction MyTran1 = MyCon1.BeginTransaction();
					OleDbCommand MyComm = MyCon1.CreateCommand();
					MyComm.Transaction = MyTran1;
					MyRes = "EXEC Limpia_r004 ?,?";
					if (MyTiempo > MyTimeOut_Defect)
						MyComm.CommandTimeout = MyTiempo;
					rowsAfected =0;
					Commit =false;
                    MyComm.CommandText = MyRes;
                    Agrega_Parametro(MyComm, Lee_MyCompania());
                    Agrega_Parametro(MyComm, ii_usuario);
                    // As in Delete_r007, the affected-row count is ignored, and success means the
                    // procedure ran and the commit went through.
                    try
                    {
                        // Manejo de Errores
                        rowsAfected = MyComm.ExecuteNonQuery();
                        // Commit de la Transaccion
                        MyTran1.Commit();
                        Commit=true;
                        MyResultado = true;
                        return MyResultado;
                    }
                    catch (Exception Ex)
                    {
                        // Hace Rollback
                        try
                        {
                            // A rollback failure is ignored so the caller always gets false rather
                            // than an exception.
                            MyTran1.Rollback();
                        }
                        catch (Exception Ex1)
                        {
                        }
                        MyResultado = false;
                        return MyResultado;
                    }
				}
			}
			catch (Exception Ex)
			{
				// Failures while opening the connection or starting the transaction also return
				// false.
				MyResultado = false;
				return MyResultado;
			}
		}
		/// <summary>
		/// Inserta parametros de Reportes Generate para Busqueda de Premios
		/// </summary>
		/// <param name="ii_query"> Sentencia de SELECT de la busqueda del Premio</param>
		/// <param name="ii_fecha_ini">Fecha inicio del Query</param>
		/// <param name="ii_fecha_fin">Fecha Fin del Query</param>
		/// <param name="ii_usuario">Usuario que hace la busqueda del Premio</param>
		public bool Insert_r004(string ii_query,DateTime ii_fecha_ini,DateTime ii_fecha_fin,string ii_usuario)
		{
			// Manejando Procedimientos Almacenados
			string MySql ="";
			bool MyResultado=false;
			bool Commit=false;
			Int64 rowsAfected=0;
			string MyRes="";
			DateTime t1 = DateTime.Now;
			string r =""; //0 que cambie de estado
			// r is the local time at entry, in full date-time format, and is stored as the last
			// column of the inserted row.
			r = t1.ToString("yyyy/MM/dd HH:mm:ss");
			string tlibreria = "BNL";
			try
			{
				// The insert runs only when Delete_r001 reports success for this user. If it
				// returns false, control falls through to the false return after the block without
				// inserting anything.
				if(Delete_r001(ii_usuario))
				{
				using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
				{
					// Conecta y Hace el Commit de la Transaccion
					MyCon1.Open();
					OleDbTransaction MyTran1 = MyCon1.BeginTransaction();
					OleDbCommand MyComm = MyCon1.CreateCommand();
					MyComm.Transaction = MyTran1;
					// The seven values are bound by position, so their order must match the
					// columns of reg_r004: company, user, start date, end date, query text, user
					// again, timestamp.
					MyRes = "insert into reg_r004 values (?,?,?,?,?,?,?)";
					rowsAfected =0;
					Commit =false;
                    MyComm.CommandText = MyRes;
                    Agrega_Parametro(MyComm, MyCompania.ToString());
                    Agrega_Parametro(MyComm, ii_usuario);
                    // The period bounds are stored as dates only; any time of day in the arguments
                    // is dropped.
                    Agrega_Parametro(MyComm, ii_fecha_ini.ToString("yyyy/MM/dd"));
                    Agrega_Parametro(MyComm, ii_fecha_fin.ToString("yyyy/MM/dd"));
                    Agrega_Parametro(MyComm, ii_query);
                    Agrega_Parametro(MyComm, ii_usuario);
                    Agrega_Parametro(MyComm, r);
                    try
                    {
                        // Manejo de Errores
                        rowsAfected = MyComm.ExecuteNonQuery();
                        // Commit de la Transaccion
                        MyTran1.Commit();
                        Commit=true;
                        MyResultado = true;
                        return MyResultado;
                    }
                    catch (Exception Ex)
                    {
                        // Hace Rollback
                        try
                        {
                            // If the insert fails, the transaction is rolled back and any rollback
                            // error is swallowed.
                            MyTran1.Rollback();
                        }
                        catch (Exception Ex1)
                        {
                        }
                        MyResultado = false;
                        return MyResultado;
                    }
				}
				}
				// This is reached only when Delete_r001 returned false.
				MyResultado = false;
				return MyResultado;
			}
			catch (Exception Ex)
			{
				MyResultado = false;
				return MyResultado;
			}
		}
		#endregion

		#region Manejo de Reportes Generados - Calculos de Premios Especiales
		/// <summary>
		/// Calcula Cantidad y Valor de Premios Especiales pagados
		/// </summary>
		/// <param name="ii_TEsp">Tipo de Especial a 'T'odos - 'P'royecciones - 'E'special</param>
		/// <param name="ii_Estacion">Estacion</param>
		/// <param name="ii_Fecha_Ini">Fecha de Inicio</param>
		/// <param name="ii_Fecha_Fin">Fecha de fin</param>
		/// <param name="ii_Work_Con_900">Trabaja con Pagos con 900 (Cabecera de Ticket)</param>
		/// <param name="ii_FDec">Formato Decimal, tipico del Vendedor que genero el Boleto</param>
		/// <param name="rr_Cantidad">Devuelve la Cantidad de Premios</param>
		public decimal lee_total_ticket_pagado_periodo_CD(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,int ii_GBanca,bool ii_Work_Con_900,decimal ii_FDec,ref long rr_Cantidad)
		{
		    decimal MyFactor = 0;
		    decimal myresultado=0;
			decimal MyTotal=0;
            // The count is reset first, so it reads 0 on the early empty return and holds the row
            // count once rows are read.
            rr_Cantidad = 0;
			string MySql ="";
            string CDato = "D";
            if (ii_Work_Con_900)
                CDato = "E";
            // LReg9017_Esp takes six positional values: company, station, start, end, special type
            // and the decimal format, bound in that order below.
            MySql = " EXEC LReg9017_Esp ?,?,?,?,?,?";

			DataTable MyTable = new DataTable(Lee_DTName("DT01"));
			try
			{
                using (OleDbConnection MyCon1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCon1.Open();
                    OleDbCommand cmnd2 = MyCon1.CreateCommand();
                    cmnd2.CommandText = MySql;
                    Agrega_Parametro(cmnd2, MyCompania);
                    Agrega_Parametro(cmnd2, ii_Estacion);
                    Agrega_Parametro(cmnd2, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    Agrega_Parametro(cmnd2, ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    Agrega_Parametro(cmnd2, ii_TEsp);
                    // ii_FDec is passed as a decimal, unlike the dates, which are sent as
                    // formatted text.
                    Agrega_Parametro(cmnd2, ii_FDec);
                    OleDbDataAdapter ocmd2 = new OleDbDataAdapter();
                    ocmd2.SelectCommand = cmnd2;
                    ocmd2.Fill(MyTable);
                    long xrows = MyTable.Rows.Count;
                    // No rows returns a total of 0 with a count of 0.
                    if (xrows <= 0)
                        return 0;
                    // The count is the number of rows returned, including rows whose amount fails
                    // to parse and therefore adds 0.
                    rr_Cantidad = xrows;
                    MyTotal = 0;
                    for (int i = 0; i < xrows; i++)
                    {
                        try
                        {
                            // decimal.Parse reads the text with the current culture; a null or
                            // unparsable amount counts as 0 instead of aborting the loop.
                            myresultado = decimal.Parse(MyTable.Rows[i]["valor_ganado_9017"].ToString().Trim());
                        }
                        catch (Exception Ex)
                        {
                            myresultado = 0;
                        }
                        // The divisor stays 1 unless ii_Work_Con_900 is set, so by default the
                        // amounts are summed unchanged.
                        MyFactor = 1;
                        if (ii_Work_Con_900)
                        {
                            try
                            {
                                // With ii_Work_Con_900, the divisor is valor_L08_9011 divided by
                                // ii_FDec. For example, 200 and 100 give a factor of 2, so an
                                // amount of 50 contributes 25.
                                MyFactor = decimal.Parse(MyTable.Rows[i]["valor_L08_9011"].ToString().Trim());
                            }
                            catch (Exception Ex)
                            {
                                MyFactor = 0;
                            }
                            // A missing, unparsable, zero or negative factor falls back to 1
                            // rather than dividing by it. A positive factor with ii_FDec of 0
                            // throws DivideByZeroException, which the outer catch turns into -1.
                            if (MyFactor <= 0) MyFactor = 1;
                            else MyFactor = MyFactor / ii_FDec;
                        }
                        // Each row's amount is divided by its own factor before being added, so
                        // rows from different tickets can scale differently.
                        myresultado = myresultado / MyFactor;
                        MyTotal += myresultado;
                    }
                }

			}
			catch(Exception Ex)
			{
				// Any failure that escapes the row loop returns -1. rr_Cantidad may already hold
				// the row count at that point, so callers should check the total before trusting
				// the count.
				MyTotal=-1;
			}
			return MyTotal;
		}
		#endregion

    }
}
