/*
 * Reads lottery, general configuration, provider, service and event-type data for the company in
 * MyCompania through stored procedures, and turns each result into either a delimited reply string
 * or typed records. The string readers open an OleDb connection on MyConnectionString_01, fill a
 * DataTable, join fields with "|" and rows with "$", and, when called with ii_Directo true, wrap
 * the text as "@00#TAG#...%" on success or "@01#TAG#message%" on no rows or failure. The provider
 * readers hand an exec text and a select-from-function text to Traduce_Db_lee and map the returned
 * table. The event-type readers take a list of ty_EReg9229d records, of the kind Lee_reg9229d
 * builds, and pass it to Busca_Tipo_Sus for each row. Errors inside each try are swallowed and
 * replaced by a fallback result.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Data;
using System.Security.Principal;
using Newtonsoft.Json;
using Npgsql;
using System.Collections.Generic;
using System.Linq;

namespace  TELVADEX
{
public partial class CNL_DB
	{

		
		/// <summary>
		/// Returns the LTLot_Act_Part rows as five fields per row (grupo, dia_semana, loteria,
		/// descr, intervalo), each upper-cased and trimmed. With ii_Directo true the text is
		/// wrapped with the LCD tag. With false the bare text is returned, or "" when there are no
		/// rows or an error occurs, so a caller can embed it in a larger reply.
		/// </summary>
		public string Lee_TLot_Act_Part(bool ii_Directo)
		{
			String sqlString = "";
			DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			String sBuffer = "",sTmp="",sTmp01="";
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						// The company code is placed inside a quoted literal of the exec text.
						sqlString = "exec LTLot_Act_Part '" + MyCompania + "'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
						long ii = dt01.Rows.Count;
						// Zero rows gives the no-data reply rather than an empty "@00#LCD#%"
						// string.
						if( ! (ii > 0) ){
							if ( ii_Directo  )  return "@01#LCD#No Existen Combinacion Directa Configuradas, Para Este Dia El Dia%"; 
							else return "";
						}
						int iExtLen = 5;
						string[] iCampos =new string[iExtLen];
						string sSeparador ="";
						// bPrimero stays true only until the first field of the first row; it
						// blanks that one separator so the string does not begin with "$".
						bool bPrimero=false;
						bPrimero=true;
						for(int i=0;i < ii; i++)
						{
							// A fresh array per row keeps values from one row from leaking into
							// the next.
							iCampos =new string[iExtLen];
							iCampos[0]  = dt01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim() ; 
							iCampos[1]  = dt01.Rows[i]["dia_semana_9007"].ToString().ToUpper().Trim() ; 
							iCampos[2]  = dt01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim() ; 
							iCampos[3]  = dt01.Rows[i]["descr_9007"].ToString().ToUpper().Trim() ;
							iCampos[4]  = dt01.Rows[i]["intervalo_9007b"].ToString().ToUpper().Trim() ; 
							sTmp01="";
							// Example with rows A..E and F..J: the first row gives "A|B|C|D|E"
							// because its leading separator is blanked; the second row's first
							// field gets "$", so the result is "A|B|C|D|E$F|G|H|I|J".
							for(int x=0;x < iExtLen; x++)
							{
								sSeparador="|";
								if (x==0){
									sSeparador="$";
								}
								if (bPrimero) {
									bPrimero=false;
									sSeparador="";
								}
								sTmp01 = sTmp01 + sSeparador+iCampos [x];
							}	
							sTmp += sTmp01;
						}	
						// For the rows above the direct reply is "@00#LCD#A|B|C|D|E$F|G|H|I|J%".
						if (ii_Directo)	sTmp ="@00#LCD#"+sTmp + "%";
						return sTmp;
				} 
			} catch  {	}
			// On error, a direct caller gets an "@01#LCD#" error reply, and "" otherwise.
			if ( ii_Directo )			return "@01#LCD#Tiene Problema Al Leer Combinacion Directa%";
			else return "";
		}  //			
		
		/// <summary>
		/// Reads the same LTLot_Act_Part rows as typed ty_ELotAct records. No rows gives an empty
		/// list. On a read or parse error, the rows already added stay in the list that is returned
		/// after the catch, so a caller can get a partial list with no error signal.
		/// </summary>
		public List<ty_ELotAct> Lee_TLot_Act_XGLot()
		{
			String sqlString = "";
			DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
            List<ty_ELotAct>  Lista = new List<ty_ELotAct>(); ty_ELotAct reg_01 = new ty_ELotAct();
			try {
					using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
					{ myOleDbConnection.Open();

						sqlString = "exec LTLot_Act_Part '"+MyCompania+"'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
						long ii = dt01.Rows.Count;
						if( ! (ii > 0) ){	return  Lista;		}

						for(int i=0;i < ii; i++)
						{
							reg_01 = new ty_ELotAct() ;
							reg_01.Grupo = dt01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim()  ; 
							// int.Parse works on the untrimmed text; an empty or non-numeric value
							// throws and ends the loop through the catch below.
							reg_01.DiaSemana  =int.Parse( dt01.Rows[i]["dia_semana_9007"].ToString() ) ; 
							reg_01.Loteria  = dt01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim() ; 
							// activa is set true for every row read; no column drives it.
							reg_01.activa= true ; 
							reg_01.Loteria  = dt01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim() ; 
							// Same parse rule as DiaSemana: a non-integer interval throws and
							// drops this and all later rows.
							reg_01.intervalo_9007b  = int.Parse( dt01.Rows[i]["intervalo_9007b"].ToString() ) ; 
                            Lista.Add(reg_01);
						}	
						return  Lista;
					} 
			} catch  {	}
			return  Lista;
		}  //			
		/// <summary>
		/// Returns the LGlobales_00GN limits (max payment, max lines per ticket, max generated
		/// combination lines, min and max recharge) as "|"-joined fields, rows joined by "$", with
		/// the LCFG tag when ii_Directo is true. The loop handles any row count.
		/// </summary>
		public string Lee_PLConf_Gen(bool ii_Directo)
		{
			String sqlString = "";
			DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			String sBuffer = "",sTmp="",sTmp01="";
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						sqlString = "exec LGlobales_00GN '" + MyCompania + "'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
						long ii = dt01.Rows.Count;
						if( ! (ii > 0) ){
							if ( ii_Directo  )  return "@01#LCFG#No Existen Configuracion General%"; 
							else return "";
						}
						int iExtLen = 5;
						string[] iCampos =new string[iExtLen];
						string sSeparador ="";
						bool bPrimero=false;
						bPrimero=true;
						for(int i=0;i < ii; i++)
						{
							iCampos =new string[iExtLen];
							// Field order is positional in the reply, so a receiver reads the
							// values by index; reordering these lines changes the meaning of the
							// output.
							iCampos[0]  = dt01.Rows[i]["max_pago_tss_00GN"].ToString().ToUpper().Trim() ; 
							iCampos[1]  = dt01.Rows[i]["max_linea_x_ticket_00GN"].ToString().ToUpper().Trim() ; 
							iCampos[2]  = dt01.Rows[i]["max_linea_gene_comb_00GN"].ToString().ToUpper().Trim() ; 
							iCampos[3]  = dt01.Rows[i]["min_recarga_00GN"].ToString().ToUpper().Trim() ;
							iCampos[4]  = dt01.Rows[i]["max_recarga_00GN"].ToString().ToUpper().Trim() ;  
							sTmp01="";
							for(int x=0;x < iExtLen; x++)
							{
								sSeparador="|";
								if (x==0){
									sSeparador="$";
								}
								if (bPrimero) {
									bPrimero=false;
									sSeparador="";
								}
								sTmp01 = sTmp01 + sSeparador+iCampos [x];
							}	
							sTmp += sTmp01;
						}	
						if (ii_Directo)	sTmp ="@00#LCFG#"+sTmp + "%";
						return sTmp;
				} 
			} catch (Exception  )	{		}
			// On error, a direct caller receives an "@01#LCFG#" error reply.
			if ( ii_Directo )			return "@01#LCFG#Tiene Problema Al Leer Configuracion General%";
			else return "";
		}  //
		
		/// <summary>
		/// Builds one ty_EProveedor per row of LProveedores for the company. Returns null, not an
		/// empty list, both when there are no rows and on any error, even after some rows were
		/// mapped, so callers must check for null.
		/// </summary>
		public List<ty_EProveedor> Lee_Proveedores_odb_pg(string ii_MyDB)  
		{
		    DataTable dt01 					= new DataTable( Lee_DTName("DT01") );
			List<ty_EProveedor>  Lista 	= new List<ty_EProveedor>();
			ty_EProveedor reg_01 = new ty_EProveedor();
			try {
				string sqlString    =  "LProveedores '" + MyCompania +"'";
				// ii_MyDB and both query texts go to Traduce_Db_lee; the code below reads the
				// returned table with the same column names either way.
				string sqlString_pg =  " select * from LProveedores('"+MyCompania+ "')";
				dt01    =  Traduce_Db_lee(ii_MyDB,sqlString,sqlString_pg);

				long ii = dt01.Rows.Count;
				// No rows gives null.
				if( ! (ii > 0) ){	return  null;		}

						string sPw="";
						for(int i=0;i < ii; i++)
						{
							reg_01 = new ty_EProveedor() ;
							reg_01.proveedor_9224a      =  dt01.Rows[i]["proveedor_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.descr_9224a          = dt01.Rows[i]["descr_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.orden_9224a          = int.Parse(dt01.Rows[i]["orden_9224a"].ToString()) ;  
							reg_01.secuencia_9224a      = dt01.Rows[i]["secuencia_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.tipo_doc_9224a       = dt01.Rows[i]["tipo_doc_9224a"].ToString().ToUpper().Trim()  ; 
							// usuario, passwd and key_api are trimmed but keep their case, unlike
							// most text fields, which are upper-cased.
							reg_01.usuario_9224a        = dt01.Rows[i]["usuario_9224a"].ToString().Trim()  ; 
							 sPw = dt01.Rows[i]["passwd_9224a"].ToString().Trim() ;
							reg_01.passwd_9224a           = sPw;
							// A value longer than two characters has its first and last characters
							// swapped: for "abcd", Substring(1,2) is "bc", and "d" + "bc" + "a"
							// gives "dbca". Values of length 0 to 2 are kept as read.
							if ( sPw.Length > 2 ) {
								reg_01.passwd_9224a= sPw.Substring(1,sPw.Length-2);
								reg_01.passwd_9224a= sPw[sPw.Length-1].ToString() + reg_01.passwd_9224a + sPw[0].ToString();
							}
							reg_01.key_api_9224a        = dt01.Rows[i]["key_api_9224a"].ToString().Trim()  ; 						
							reg_01.api_account_9224a    = dt01.Rows[i]["api_account_9224a"].ToString().ToUpper().Trim()  ; 
							// The direct (decimal) cast unboxes, so the column must hold a
							// decimal; DBNull or another numeric type throws InvalidCastException,
							// which ends the loop and makes the method return null.
							reg_01.valor_min_9224a      = (decimal) dt01.Rows[i]["valor_min_9224a"] ;
							reg_01.valor_max_9224a      = (decimal) dt01.Rows[i]["valor_max_9224a"] ;
							// The int.Parse calls below throw on empty or non-numeric text, with
							// the same null result.
							reg_01.seg_x_intervalo_9224a= int.Parse (dt01.Rows[i]["seg_x_intervalo_9224a"].ToString()) ; 
							reg_01.cant_Intento_9224a   = int.Parse (dt01.Rows[i]["cant_Intento_9224a"].ToString()) ; 
							reg_01.ip_9224a             = dt01.Rows[i]["ip_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.port_9224a           = int.Parse( dt01.Rows[i]["port_9224a"].ToString()) ;

							reg_01.cmd_pedir_9224a      = dt01.Rows[i]["cmd_pedir_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_confirmar_9224a  = dt01.Rows[i]["cmd_confirmar_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_anular_9224a     = dt01.Rows[i]["cmd_anular_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_balance_9224a     = dt01.Rows[i]["cmd_balance_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_consultar_9224a     = dt01.Rows[i]["cmd_consultar_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_bcontrato_9224a     = dt01.Rows[i]["cmd_bcontrato_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_exitoso_9224a       = dt01.Rows[i]["cmd_exitoso_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_paquetico_pedir_9224a = dt01.Rows[i]["cmd_paquetico_pedir_9224a"].ToString().ToUpper().Trim();
							reg_01.cmd_paquetico_consulta_9224a = dt01.Rows[i]["cmd_paquetico_consulta_9224a"].ToString().ToUpper().Trim()  ;

							reg_01.carrier_id_9224a      = dt01.Rows[i]["carrier_id_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.contrato_fijo_9224a   = dt01.Rows[i]["contrato_fijo_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.trabaja_en_9224a      = dt01.Rows[i]["trabaja_en_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cant_num_9224a        = int.Parse (dt01.Rows[i]["cant_num_9224a"].ToString()) ;  
							reg_01.ip_2_9224a            = dt01.Rows[i]["ip_2_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.port_2_9224a          = int.Parse (dt01.Rows[i]["port_2_9224a"].ToString()) ;  
							reg_01.cargo_estacion_9224a  = dt01.Rows[i]["cargo_estacion_9224a"].ToString().ToUpper().Trim()  ;   
							reg_01.cargo_tipo_doc_9224a  = dt01.Rows[i]["cargo_tipo_doc_9224a"].ToString().ToUpper().Trim()  ;  
							// The servicio_9224a column is stored in the servicio_9224aP member.
							reg_01.servicio_9224aP        = dt01.Rows[i]["servicio_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.tipo_comision_9224a    = dt01.Rows[i]["tipo_comision_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.prov_servicio_9224a    = dt01.Rows[i]["prov_servicio_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.cant_dig_serial_9224a  = int.Parse(dt01.Rows[i]["cant_dig_serial_9224a"].ToString())  ;
							// URLs are lower-cased, not upper-cased like the other text fields.
							reg_01.url_1_9224a            = dt01.Rows[i]["url_1_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_2_9224a            = dt01.Rows[i]["url_2_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_3_9224a            = dt01.Rows[i]["url_3_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_4_9224a            = dt01.Rows[i]["url_4_9224a"].ToString().ToLower().Trim()  ;  

							// longitud and tipo come from the 9224p columns and are not guarded
							// here; a failure discards the whole list. Lee_Proveedor_odb_pg wraps
							// these two reads in their own try.
							reg_01.longitud_9224p        = int.Parse( dt01.Rows[i]["longitud_9224p"].ToString())  ; 
							reg_01.tipo_9224p            = dt01.Rows[i]["tipo_9224p"].ToString().ToUpper().Trim();
							// Only for a MIDAS service provider is the API key lower-cased; for
							// the others it keeps the case it was read with.
							if (reg_01.prov_servicio_9224a=="MIDAS")  reg_01.key_api_9224a= reg_01.key_api_9224a.ToString().ToLower().Trim();

							Lista.Add(reg_01);
	
						}	
						return Lista;
			} catch (Exception ) {		}
			return null;
		}  //
		
		
		 /// <summary>
		 /// Reads a single provider by code and returns its record, or null. An empty code returns
		 /// null before any query. A null code passes that check and is sent as "" by the ??
		 /// operators below. Only the first result row is mapped.
		 /// </summary>
		 public ty_EProveedor Lee_Proveedor_odb_pg(string ii_MyDB,string ii_Proveedor)  
		{
		    DataTable dt01 					= new DataTable( Lee_DTName("DT01") );
			ty_EProveedor reg_01 			= new ty_EProveedor();
			if  (ii_Proveedor=="") return null;
			try {
				// Single quotes in the provider code are doubled, so a quote in the code stays
				// inside the SQL string literal.
				string sqlString  =  " exec LProveedor_Esp '" + MyCompania + "','"+(ii_Proveedor ?? "").Replace("'","''")+"'"; 
				// The Npgsql query passes the company and the provider, like the exec text.
				string sqlString_pg= " select * from LProveedor_Esp('"+MyCompania+ "','"+(ii_Proveedor ?? "").Replace("'","''")+"')";
				dt01 = Traduce_Db_lee(ii_MyDB,sqlString,sqlString_pg);

				long ii = dt01.Rows.Count;
				// No matching row gives null.
				if( ! (ii > 0) ){	return  null;		}

						string sPw="";
						// Only row 0 is mapped; any further rows are ignored.
						int i=0;
						reg_01 = new ty_EProveedor() ;
							reg_01.proveedor_9224a      =  dt01.Rows[i]["proveedor_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.descr_9224a          = dt01.Rows[i]["descr_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.orden_9224a          = int.Parse(dt01.Rows[i]["orden_9224a"].ToString()) ;  
							reg_01.secuencia_9224a      = dt01.Rows[i]["secuencia_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.tipo_doc_9224a       = dt01.Rows[i]["tipo_doc_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.usuario_9224a        = dt01.Rows[i]["usuario_9224a"].ToString().Trim()  ; 
							 sPw = dt01.Rows[i]["passwd_9224a"].ToString().Trim() ;
							reg_01.passwd_9224a           = sPw;
							// Same swap as in Lee_Proveedores_odb_pg: "abcd" becomes "dbca", and
							// values of two characters or fewer are left unchanged.
							if ( sPw.Length > 2 ) {
								reg_01.passwd_9224a= sPw.Substring(1,sPw.Length-2);
								reg_01.passwd_9224a= sPw[sPw.Length-1].ToString() + reg_01.passwd_9224a + sPw[0].ToString();
							}
							reg_01.key_api_9224a        = dt01.Rows[i]["key_api_9224a"].ToString().Trim()  ; 						
							reg_01.api_account_9224a    = dt01.Rows[i]["api_account_9224a"].ToString().ToUpper().Trim()  ; 
							// As in the list reader, these casts need decimal column values;
							// anything else throws and the method returns null.
							reg_01.valor_min_9224a      = (decimal) dt01.Rows[i]["valor_min_9224a"] ;
							reg_01.valor_max_9224a      = (decimal) dt01.Rows[i]["valor_max_9224a"] ;
							reg_01.seg_x_intervalo_9224a= int.Parse (dt01.Rows[i]["seg_x_intervalo_9224a"].ToString()) ; 
							reg_01.cant_Intento_9224a   = int.Parse (dt01.Rows[i]["cant_Intento_9224a"].ToString()) ; 
							reg_01.ip_9224a             = dt01.Rows[i]["ip_9224a"].ToString().ToUpper().Trim() ; 
							reg_01.port_9224a           = int.Parse( dt01.Rows[i]["port_9224a"].ToString()) ;

							reg_01.cmd_pedir_9224a      = dt01.Rows[i]["cmd_pedir_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_confirmar_9224a  = dt01.Rows[i]["cmd_confirmar_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_anular_9224a     = dt01.Rows[i]["cmd_anular_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_balance_9224a     = dt01.Rows[i]["cmd_balance_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_consultar_9224a     = dt01.Rows[i]["cmd_consultar_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_bcontrato_9224a     = dt01.Rows[i]["cmd_bcontrato_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_exitoso_9224a       = dt01.Rows[i]["cmd_exitoso_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cmd_paquetico_pedir_9224a = dt01.Rows[i]["cmd_paquetico_pedir_9224a"].ToString().ToUpper().Trim();
							reg_01.cmd_paquetico_consulta_9224a = dt01.Rows[i]["cmd_paquetico_consulta_9224a"].ToString().ToUpper().Trim()  ;

							reg_01.carrier_id_9224a      = dt01.Rows[i]["carrier_id_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.contrato_fijo_9224a   = dt01.Rows[i]["contrato_fijo_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.trabaja_en_9224a      = dt01.Rows[i]["trabaja_en_9224a"].ToString().ToUpper().Trim()  ;
							reg_01.cant_num_9224a        = int.Parse (dt01.Rows[i]["cant_num_9224a"].ToString()) ;  
							reg_01.ip_2_9224a            = dt01.Rows[i]["ip_2_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.port_2_9224a          = int.Parse (dt01.Rows[i]["port_2_9224a"].ToString()) ;  
							reg_01.cargo_estacion_9224a  = dt01.Rows[i]["cargo_estacion_9224a"].ToString().ToUpper().Trim()  ;   
							reg_01.cargo_tipo_doc_9224a  = dt01.Rows[i]["cargo_tipo_doc_9224a"].ToString().ToUpper().Trim()  ;  
							reg_01.servicio_9224aP        = dt01.Rows[i]["servicio_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.tipo_comision_9224a    = dt01.Rows[i]["tipo_comision_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.prov_servicio_9224a    = dt01.Rows[i]["prov_servicio_9224a"].ToString().ToUpper().Trim()  ; 
							reg_01.cant_dig_serial_9224a  = int.Parse(dt01.Rows[i]["cant_dig_serial_9224a"].ToString())  ;
							reg_01.url_1_9224a            = dt01.Rows[i]["url_1_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_2_9224a            = dt01.Rows[i]["url_2_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_3_9224a            = dt01.Rows[i]["url_3_9224a"].ToString().ToLower().Trim()  ;   
							reg_01.url_4_9224a            = dt01.Rows[i]["url_4_9224a"].ToString().ToLower().Trim()  ;  
				// If longitud or tipo cannot be read or parsed, the error is swallowed here, those
				// two members keep their defaults, and the record is still returned.
				try{ 				
							reg_01.longitud_9224p        = int.Parse( dt01.Rows[i]["longitud_9224p"].ToString())  ; 
							reg_01.tipo_9224p            = dt01.Rows[i]["tipo_9224p"].ToString().ToUpper().Trim();
				}catch (Exception ){}
				return  reg_01;
			} catch (Exception ) {		}
			// Any error in the fields mapped before the inner try gives null.
			return null;
		}  //		
		/// <summary>
		/// Returns the LServicios rows as six fields per row, the first always the literal "9224p",
		/// for example "9224p|S1|D1|F1|L1|T1$9224p|S2|...". With ii_Directo true the text is
		/// wrapped with the LSE tag. Otherwise "" is returned on no rows or error.
		/// </summary>
		public string Lee_Servicios(bool ii_Directo) 
		{
			String sqlString = "";
			DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			String sTmp="",sTmp01="";
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						sqlString = " exec LServicios '" + MyCompania + "'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
						long ii = dt01.Rows.Count;
						if( ! (ii > 0) ){
							if ( ii_Directo  )  return "@01#LSE#No Existen Servios Activos%"; 
							else return "";
						}
						int iExtLen = 6;
						string[] iCampos =new string[iExtLen];
						string sSeparador ="";
						bool bPrimero=false;
						bPrimero=true;
						for(int i=0;i < ii; i++)
						{
							iCampos =new string[iExtLen];
							// The constant first field is repeated at the start of every row.
							iCampos[0]  = "9224p" ; 
							iCampos[1]  = dt01.Rows[i]["servicio_9224p"].ToString().ToUpper().Trim() ; 
							iCampos[2]  = dt01.Rows[i]["descr_9224p"].ToString().ToUpper().Trim()  ; 
							iCampos[3]  = dt01.Rows[i]["formato_9224p"].ToString().ToUpper().Trim() ;  
							iCampos[4]  = dt01.Rows[i]["longitud_9224p"].ToString().ToUpper().Trim() ; 
							iCampos[5]  = dt01.Rows[i]["tipo_9224p"].ToString().ToUpper().Trim() ; 
							sTmp01="";
							for(int x=0;x < iExtLen; x++)
							{
								sSeparador="|";
								if (x==0){
									sSeparador="$";
								}
								if (bPrimero) {
									bPrimero=false;
									sSeparador="";
								}
								sTmp01 = sTmp01 + sSeparador+iCampos [x];
							}	
							sTmp += sTmp01;
						}	
						if (ii_Directo)	sTmp ="@00#LSE#"+sTmp + "%";
						return sTmp;
				} 
			} catch  {	}
			if ( ii_Directo )			return "@01#LSE#Tiene Problema Al Leer Servios Activa%";
			else return "";
		}  //	
		
		/// <summary>
		/// Returns the LTEvento rows as four fields per row (the literal "9229a", evento, descr,
		/// tipo), joined with "|" and "$" like the other readers. With ii_Directo true the text is
		/// wrapped with the TEV tag, and on no rows or error the TEV error reply is returned
		/// instead.
		/// </summary>
		public string Lee_TipoEventos(bool ii_Directo) // REQ_TTP
		{
			String sqlString = "";
			DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			String sTmp="",sTmp01="";
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						sqlString = " exec LTEvento '" + MyCompania + "'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
						long ii = dt01.Rows.Count;
						if( ! (ii > 0) ){
							if ( ii_Directo  )  return "@01#TEV#No Existen Tipo Evento Activos%"; 
							else return "";
						}
						int iExtLen = 4;
						string[] iCampos =new string[iExtLen];
						string sSeparador ="";
						bool bPrimero=false;
						bPrimero=true;
						for(int i=0;i < ii; i++)
						{
							iCampos =new string[iExtLen];
							// Every row starts with this same constant field.
							iCampos[0]  = "9229a" ; 
							iCampos[1]  = dt01.Rows[i]["evento_9229a"].ToString().ToUpper().Trim() ; 
							iCampos[2]  = dt01.Rows[i]["descr_9229a"].ToString().ToUpper().Trim()  ; 
							iCampos[3]  = dt01.Rows[i]["tipo_9229a"].ToString().ToUpper().Trim() ;  
							sTmp01="";
							for(int x=0;x < iExtLen; x++)
							{
								sSeparador="|";
								if (x==0){
									sSeparador="$";
								}
								if (bPrimero) {
									bPrimero=false;
									sSeparador="";
								}
								sTmp01 = sTmp01 + sSeparador+iCampos [x];
							}	
							sTmp += sTmp01;
						}	
						if (ii_Directo)	sTmp ="@00#TEV#"+sTmp + "%";
						return sTmp;
				} 
			} catch  {	}
			if ( ii_Directo )			return "@01#TEV#Tiene Problema Al Leer Tipo De Eventos%";
			else return "";
		}  //	
		
		/// <summary>
		/// Reads the LTEvento rows as typed ty_EReg9229a records, reading tipo_evento_9229a rather
		/// than the evento_9229a column that Lee_TipoEventos reads. Each row's provider is replaced
		/// by what Busca_Tipo_Sus returns for ii_LReg9229d. No rows gives an empty list, and an
		/// error returns the rows mapped so far.
		/// </summary>
		public List<ty_EReg9229a> Lee_TipoEventos_GN(List<ty_EReg9229d> ii_LReg9229d)
		{
			String sqlString = "";
		    List<ty_EReg9229a>  Lista = new List<ty_EReg9229a>(); ty_EReg9229a reg_01 = new ty_EReg9229a();
			        DataTable dt01 	= new DataTable( Lee_DTName("DT01") );			
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						sqlString = " exec LTEvento '" + MyCompania + "'";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
				} 
				// The rows are read after the using block has closed the connection; Fill has
				// already copied them into dt01.
				long ii = dt01.Rows.Count;
				if( ! (ii > 0) ){	return  Lista;		}
						for(int i=0;i < ii; i++)
						{
							reg_01 = new ty_EReg9229a() ;
							reg_01.tipo_evento_9229a         =  dt01.Rows[i]["tipo_evento_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.descr_9229a               =  dt01.Rows[i]["descr_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.tipo_9229a                =  dt01.Rows[i]["tipo_9229a"].ToString().ToUpper().Trim() ; 
							// The provider from the row is passed with ii_LReg9229d and the event
							// type to Busca_Tipo_Sus, and its result replaces the row value on the
							// next line.
							reg_01.proveedor_9229a           =  dt01.Rows[i]["proveedor_9229a"].ToString().ToUpper().Trim() ;
							reg_01.proveedor_9229a           =  Busca_Tipo_Sus(ii_LReg9229d,reg_01.tipo_evento_9229a,reg_01.proveedor_9229a); // No Borrar se requiere para la funcion que llama a esta funcion
							reg_01.url_9229a                 =  dt01.Rows[i]["url_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.user_9229a                =  dt01.Rows[i]["user_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.key_9229a                 =  dt01.Rows[i]["key_9229a"].ToString().ToUpper().Trim() ; 
							// These (int) casts unbox, so the columns must hold Int32 values;
							// DBNull or a different numeric type throws and stops the loop,
							// leaving a partial list.
							reg_01.cantidad_min_9229a        =  (int) dt01.Rows[i]["cantidad_min_9229a"] ;
							reg_01.cantidad_max_9229a        =  (int) dt01.Rows[i]["cantidad_max_9229a"] ;
							reg_01.valor_min_9229a           =  (int) dt01.Rows[i]["valor_min_9229a"]  ;
							reg_01.valor_max_9229a           =  (int)  dt01.Rows[i]["valor_max_9229a"]   ;
							// The label is trimmed but not upper-cased.
							reg_01.label_9229a               =  dt01.Rows[i]["label_9229a"].ToString().Trim()  ; 
							reg_01.formato_9229a             =  dt01.Rows[i]["formato_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.sorteo_9229a              =  (int) dt01.Rows[i]["sorteo_9229a"]  ;
							// A DBNull date throws in the same way.
							reg_01.fecha_9229a               = (DateTime) dt01.Rows[i]["fecha_9229a"] ; 
							Lista.Add(reg_01);
						}	
						return Lista;
			} catch (Exception ) {		}
			return  Lista;
		}  //				
		
		/// <summary>
		/// Reads LTEventoSus pairs of event type and provider for the company and the number in
		/// ii_MyGbanca, which is appended to the exec text without quotes. The result has the list
		/// type that Lee_TipoEventos_GN and Lee_TipoEventos_PT take. No rows gives an empty list,
		/// and an error returns the rows mapped so far.
		/// </summary>
		public List<ty_EReg9229d> Lee_reg9229d(int ii_MyGbanca)
		{
			String sqlString = "";
		    List<ty_EReg9229d>  Lista = new List<ty_EReg9229d>(); ty_EReg9229d reg_01 = new ty_EReg9229d();
			        DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						sqlString = " exec LTEventoSus '" + MyCompania + "',"+ii_MyGbanca.ToString();

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
				} 
				long ii = dt01.Rows.Count;
				if( ! (ii > 0) ){	return  Lista;		}
						for(int i=0;i < ii; i++)
						{
							reg_01 = new ty_EReg9229d() ;
							// Both values are upper-cased and trimmed.
							reg_01.tipo_evento_9229d         =  dt01.Rows[i]["tipo_evento_9229d"].ToString().ToUpper().Trim() ; 
							reg_01.proveedor_9229d           =  dt01.Rows[i]["proveedor_9229d"].ToString().ToUpper().Trim() ;
							Lista.Add(reg_01);
						}	
						return Lista;
			} catch (Exception ) {		}
			return  Lista;
		}  //				
		
		/// <summary>
		/// Reads the first LTEvento_XPT row for the company, ii_proveedor and ii_tipo. It returns a
		/// blank ty_EReg9229a rather than null when there are no rows or an error occurs before
		/// mapping. If an error occurs partway through mapping, the fields set so far remain in the
		/// returned record.
		/// </summary>
		public ty_EReg9229a Lee_TipoEventos_PT(List<ty_EReg9229d> ii_LReg9229d,string ii_proveedor,string ii_tipo)
		{
			String sqlString = "";
		    ty_EReg9229a reg_01 = new ty_EReg9229a();
			        DataTable dt01 	= new DataTable( Lee_DTName("DT01") );
			try {
				using( OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01) ) 
				{ myOleDbConnection.Open();

						// OleDb binds "?" placeholders by position, and the names given to
						// AddWithValue do not affect binding, so the add order below (company,
						// provider, type) must match the procedure's parameters.
						sqlString = " exec LTEvento_XPT ?,?,?";

						OleDbCommand MyOleDbCommand = myOleDbConnection.CreateCommand();
						MyOleDbCommand.CommandText = sqlString;
						// Null arguments are sent as "".
						MyOleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
						MyOleDbCommand.Parameters.AddWithValue("@proveedor", ii_proveedor ?? "");
						MyOleDbCommand.Parameters.AddWithValue("@tipo", ii_tipo ?? "");
						OleDbDataAdapter MyOleDbDataAdapter = new OleDbDataAdapter();
						MyOleDbDataAdapter.SelectCommand = MyOleDbCommand ;
						MyOleDbDataAdapter.Fill(dt01);
				} 
				long ii = dt01.Rows.Count;
				if( ! (ii > 0) ){	return  reg_01;		}

						// Only row 0 is mapped; extra rows are ignored.
						int i =0;
							reg_01 = new ty_EReg9229a() ;
							reg_01.tipo_evento_9229a         =  dt01.Rows[i]["tipo_evento_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.descr_9229a               =  dt01.Rows[i]["descr_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.tipo_9229a                =  dt01.Rows[i]["tipo_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.proveedor_9229a           =  dt01.Rows[i]["proveedor_9229a"].ToString().ToUpper().Trim() ; 
							// As in Lee_TipoEventos_GN, the result of Busca_Tipo_Sus replaces the
							// provider read from the row.
							reg_01.proveedor_9229a           =  Busca_Tipo_Sus(ii_LReg9229d,reg_01.tipo_evento_9229a,reg_01.proveedor_9229a);
							reg_01.url_9229a                 =  dt01.Rows[i]["url_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.user_9229a                =  dt01.Rows[i]["user_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.key_9229a                 =  dt01.Rows[i]["key_9229a"].ToString().ToUpper().Trim() ; 
							// The (int) and (DateTime) casts below need exact column types; a
							// mismatch or DBNull throws and leaves the record partly filled.
							reg_01.cantidad_min_9229a        =  (int) dt01.Rows[i]["cantidad_min_9229a"] ;
							reg_01.cantidad_max_9229a        =  (int) dt01.Rows[i]["cantidad_max_9229a"] ;
							reg_01.valor_min_9229a           =  (int) dt01.Rows[i]["valor_min_9229a"]  ;
							reg_01.valor_max_9229a           =  (int)  dt01.Rows[i]["valor_max_9229a"]   ;
							reg_01.label_9229a               =  dt01.Rows[i]["label_9229a"].ToString().Trim()  ; 
							reg_01.formato_9229a             =  dt01.Rows[i]["formato_9229a"].ToString().ToUpper().Trim() ; 
							reg_01.sorteo_9229a              =  (int) dt01.Rows[i]["sorteo_9229a"]  ;
							reg_01.fecha_9229a               = (DateTime) dt01.Rows[i]["fecha_9229a"] ; 

						return  reg_01;
			} catch (Exception ) {		}
			return  reg_01;
		}  //								
	}
}
