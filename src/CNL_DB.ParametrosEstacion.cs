/*
 * Reads and saves per-station settings kept in six tables: reg9027, reg9019, reg9029, reg9031,
 * reg9033 and reg9035. Each table has a Busca read method and an Inserta write method. Each read
 * filters by the shared MyCompania field and a trimmed station, fills a DataTable through an OleDb
 * adapter, and maps each row into a typed object. When no row matches or anything throws, a read
 * returns null rather than an empty list. Each write opens its own connection from
 * MyConnectionString_01 and runs one command inside a transaction. A write returns an empty string
 * on commit, the exception text passed through Borra_Char_Esp on most failures, or a fixed
 * "@01#MSG#" text when the inner handler swallowed the exception. Every command uses positional
 * "?" markers, so the order of the AddWithValue calls, not their names, decides which value fills
 * which marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        #region REG9027 Maximos por estacion x loteria
        /// <summary>
        /// Busca el maxima jugada de la estacion
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
	public List<ty_EEstLoteria> Busca_MaxJugada_Estacion(string ii_Estacion)
        {

            // Result list. It is returned only when at least one row was fetched; the
            // empty-station, no-rows and failure paths all return null instead.
            List<ty_EEstLoteria> Le = new List<ty_EEstLoteria>();

            // A station made only of spaces trims to an empty string and returns null without
            // touching the database. The other Busca methods in this file have no such check and
            // query with whatever value they get.
            ii_Estacion = ii_Estacion.ToString().Trim();
            if (ii_Estacion == "")
            {
                return null;
            }

            string SQL = "";
            string IsSQL = "";

            string DTName = Lee_DTName("");
            System.Data.DataTable DT01 = new System.Data.DataTable("DT01" + DTName);

            try
            {
                // Each call builds, opens and disposes its own connection. The using block closes
                // it on every exit, including the early null return when no rows match.
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();


                    // Both filters are positional markers. The company comes from the shared
                    // MyCompania field and the station from the caller, so rows of other companies
                    // are not returned.
                    IsSQL = " select reg9027.*  from reg9027 " +
                      " where compania_9027 = ? and " +
                      " estacion_9027 = ?";


                    DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
                    OleDbCommand IsCommand = connection01.CreateCommand();
                    IsCommand.CommandText = IsSQL;
                    // OleDb ignores the "@" names and binds by position. The company must be added
                    // before the station to match the WHERE clause order. A null MyCompania is
                    // sent as an empty string.
                    IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                    OleDbDataAdapter Oda = new OleDbDataAdapter();
                    Oda.SelectCommand = IsCommand;
                    // Fill loads every matching row at once. The loop below then works on the
                    // in-memory table, not on an open reader.
                    Oda.Fill(DT01);

                    // Zero matching rows returns null, never an empty list. Callers must treat
                    // null as meaning either "nothing configured" or "read failed", because the
                    // two cannot be told apart.
                    long li_cant = DT01.Rows.Count;
                    if (li_cant <= 0)
                    {
                        return null;
                    }
                    for (int k = 0; k < li_cant; k++)
                    {
                        // Only the lottery code and the limits are copied into the object;
                        // estacion_9007 is left unset. A caller that later passes this object to
                        // Inserta_9027 must fill the station itself, or an empty station is sent.
                        ty_EEstLoteria p = new ty_EEstLoteria();
                        // The lottery code is upper-cased and trimmed, so a stored "abc " comes
                        // back as "ABC". A database NULL becomes an empty string, because
                        // DBNull.ToString returns an empty string.
                        p.loteria_9007 = DT01.Rows[k]["loteria_9027"].ToString().ToUpper().Trim();
                        try
                        {
                           // The unboxing cast succeeds only when the column value is a boxed
                           // decimal. A NULL (DBNull) or any other numeric type such as double or
                           // int throws, and the catch stores 0. For example, a NULL
                           // cant_max_quini_9027 reads as 0, the same as a stored 0.
                           p.cant_max_quini_9027  = (Decimal)DT01.Rows[k]["cant_max_quini_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                           p.cant_max_quini_9027 = 0;  
                        }
                        ;
                        try
                        {
                          // Each limit has its own try/catch, so one unreadable column zeroes only
                          // that field and the rest of the row still maps. A column missing from
                          // the result set also throws in the row indexer and also ends up as 0.
                          p.valor_max_pale_9027 = (Decimal)DT01.Rows[k]["valor_max_pale_9027"];
                        }
                        catch (Exception eeee)
                        {
                           p.valor_max_pale_9027  = 0;   
                        }
                        try
                        {
                           // Same pattern for the trio limit: decimal or zero.
                           p.valor_max_tri_9027 = (Decimal)DT01.Rows[k]["valor_max_tri_9027"];  
                        }
                        catch (Exception eeee)
                        {
                           p.valor_max_tri_9027  = 0; 
                        }
                        try
                        {
                           p.valor_max_td_9027 = (Decimal)DT01.Rows[k]["valor_max_td_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                           p.valor_max_td_9027  = 0;   
                        }
                       try
                        {
                         // The p3c, p3d, p4c and p4d limits each follow the same decimal-or-zero
                         // rule and are independent of each other.
                         p.valor_max_p3c_9027 = (Decimal)DT01.Rows[k]["valor_max_p3c_9027"];  
                       }
                        catch (Exception eeee)
                        {
                            p.valor_max_p3c_9027  = 0; 
                        }
                        try
                        {
                          p.valor_max_p3d_9027 = (Decimal)DT01.Rows[k]["valor_max_p3d_9027"];    
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_p3d_9027  = 0;  
                        }
                        try
                        {
                          p.valor_max_p4c_9027 = (Decimal)DT01.Rows[k]["valor_max_p4c_9027"];   
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_p4c_9027 = 0;     
                        }
                        try
                        {
                         p.valor_max_p4d_9027 = (Decimal)DT01.Rows[k]["valor_max_p4d_9027"];    
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_p4d_9027 = 0;     
                        }
                        try
                        {
                           // Combination limit. It is read with the same fallback; zero here is
                           // also what a NULL column produces.
                           p.valor_max_comb_9027 = (Decimal)DT01.Rows[k]["valor_max_comb_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_comb_9027  = 0; 
                        }
                        try
                        {
                          p.valor_max_pd_9027 = (Decimal)DT01.Rows[k]["valor_max_pd_9027"];    
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_pd_9027 = 0;     
                        }
                        try
                        {
                         // L04 through L08 are five separate columns, each read on its own with
                         // the zero fallback. They are not an array, so adding an L09 means a new
                         // block here and a new marker and binding in Inserta_9027.
                         p.valor_max_L04_9027 = (Decimal)DT01.Rows[k]["valor_max_L04_9027"];  
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_L04_9027 = 0;    
                        }
                        try
                        {
                           p.valor_max_L05_9027 = (Decimal)DT01.Rows[k]["valor_max_L05_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_L05_9027 = 0;     
                        }
                        try
                        {
                         p.valor_max_L06_9027 = (Decimal)DT01.Rows[k]["valor_max_L06_9027"];  
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_L06_9027  = 0;   
                        }
                        try
                        {
                           p.valor_max_L07_9027 = (Decimal)DT01.Rows[k]["valor_max_L07_9027"]; 
                             }
                        catch (Exception eeee)
                        {
                            p.valor_max_L07_9027 = 0;     
                        }
                        try
                        {
                          p.valor_max_L08_9027 = (Decimal)DT01.Rows[k]["valor_max_L08_9027"];   
                         }
                        catch (Exception eeee)
                        {
                            p.valor_max_L08_9027 = 0;     
                        }
                        try
                        {
                         // The s6, cc and jp limits continue the same per-column pattern.
                         p.valor_max_s6_9027 = (Decimal)DT01.Rows[k]["valor_max_s6_9027"];   
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_s6_9027 = 0;     
                        }
                        try
                        {
                           p.valor_max_cc_9027 = (Decimal)DT01.Rows[k]["valor_max_cc_9027"];  
                         }
                        catch (Exception eeee)
                        {
                            p.valor_max_cc_9027 = 0;     
                        }
                        try
                        {
                          p.valor_max_jp_9027 = (Decimal)DT01.Rows[k]["valor_max_jp_9027"];   
                         }
                        catch (Exception eeee)
                        {
                            p.valor_max_jp_9027 = 0;     
                        }
                        try
                        {
                           // The columns ending in _e (q_e, p_e, pd_e, t_e, td_e, b_e, s_e) are
                           // read exactly like the others, decimal or zero.
                           p.valor_max_q_e_9027 = (Decimal)DT01.Rows[k]["valor_max_q_e_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_q_e_9027 = 0;     
                        }
                        try
                        {
                           p.valor_max_p_e_9027 = (Decimal)DT01.Rows[k]["valor_max_p_e_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_p_e_9027 = 0;     
                        }
                        try
                        {
                           p.valor_max_pd_e_9027 = (Decimal)DT01.Rows[k]["valor_max_pd_e_9027"]; 
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_pd_e_9027  = 0;  
                        }
                        try
                        {
                         p.valor_max_t_e_9027 = (Decimal)DT01.Rows[k]["valor_max_t_e_9027"];    
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_t_e_9027 = 0;     
                        }
                        try
                        {
                           p.valor_max_td_e_9027 = (Decimal)DT01.Rows[k]["valor_max_td_e_9027"];    
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_td_e_9027 = 0;     
                        }
                        try
                        {
                          p.valor_max_b_e_9027 = (Decimal)DT01.Rows[k]["valor_max_b_e_9027"];
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_b_e_9027 = 0;     
                        }
                        try
                        {
                          // The database column valor_max_s_e_9027 is copied into the property
                          // valor_max_s_e_9027_P. Inserta_9027 sends that same property in the
                          // @valor_max_s_e position, so read and write stay paired.
                          p.valor_max_s_e_9027_P = (Decimal)DT01.Rows[k]["valor_max_s_e_9027"];
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_s_e_9027_P = 0;     
                        }
                        try
                        {
                          // The bm, bc and bi limits close the per-game list before the daily
                          // value.
                          p.valor_max_bm_9027 = (Decimal)DT01.Rows[k]["valor_max_bm_9027"];  
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_bm_9027 = 0;     
                        }
                        try
                        {
                          p.valor_max_bc_9027 = (Decimal)DT01.Rows[k]["valor_max_bc_9027"];  
                        }
                        catch (Exception eeee)
                        {
                            p.valor_max_bc_9027 = 0;     
                        }
                        try
                        {
                          p.valor_max_bi_9027 = (Decimal)DT01.Rows[k]["valor_max_bi_9027"];  
                        }
                        catch (Exception ex)
                        {
                            p.valor_max_bi_9027  = 0; 
                        }
                        try
                        {
                          // valor_por_dia_9027 is the last limit read. In the stored procedure
                          // call it is also the last value before the user.
                          p.valor_por_dia_9027 = (Decimal)DT01.Rows[k]["valor_por_dia_9027"];  
                        }
                        catch (Exception ex)
                        {
                            p.valor_por_dia_9027  = 0; 
                        }



                        // One object per fetched row, so the list length equals the number of rows
                        // the query returned for this company and station.
                        Le.Add(p);

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-field handlers discard the partial list and return
                // null. Examples are a failed Open, a query error, or a missing or unusual
                // loteria_9027 column. No error text reaches the caller.
                return null;
            }
            return Le;
        }

        public string Inserta_9027(ty_EEstLoteria ii_E9027, string ii_usuario, string ii_mode)
        {
            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";
            
            string StoreProcedureName = "I9027";

            // The other Inserta methods test ToLower() == "m"; this one tests for exactly "a". A
            // null mode is not dereferenced here and simply selects U9027.
            if (ii_mode == "a")
            {
                StoreProcedureName = "I9027";
            }
            else
            {
                StoreProcedureName = "U9027";
            }
     
          
            

            try
            {
                // Exceptions from constructing or opening the connection, or from starting the
                // transaction, skip the inner handlers and reach the outermost catch. No rollback
                // is tried there, since nothing was started.
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    // The transaction wraps a single command. It lets a failed execute be rolled
                    // back before the error string is returned.
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // EXEC with 33 positional markers: 3 keys (company, station, lottery),
                        // then 10+10+9 = 29 limits, then the user. Exactly 33 AddWithValue calls
                        // follow in that order. Adding or removing a limit means changing the
                        // marker count, the binding list at the same position, and the procedure's
                        // own argument list together.
                        query = "EXEC " + StoreProcedureName + " " +
                                  "?," +   //Compania
                                  "?," +   // Estacion
                                  "?," + // loteria
                                  "?,?,?,?,?,?,?,?,?,?," +
                                  "?,?,?,?,?,?,?,?,?,?," +
                                  "?,?,?,?,?,?,?,?,?," +
                                  "?" ;


                        LogCant = 0;
                        Log_Error = false;



                        Cmd.CommandText = query;
                        Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        // The station comes from estacion_9007, which Busca_MaxJugada_Estacion
                        // never fills; null is sent as an empty string. A null ii_E9027 throws on
                        // this line and ends in the fixed message at the bottom, not in its real
                        // text.
                        Cmd.Parameters.AddWithValue("@estacion", ii_E9027.estacion_9007 ?? "");
                        Cmd.Parameters.AddWithValue("@loteria", ii_E9027.loteria_9007 ?? "");
                        // The 29 limit values are decimals passed as they are. Their order, from
                        // cant_max_quini through valor_por_dia, must match the order the procedure
                        // declares, because OleDb ignores the names.
                        Cmd.Parameters.AddWithValue("@cant_max_quini", ii_E9027.cant_max_quini_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_pale", ii_E9027.valor_max_pale_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_tri", ii_E9027.valor_max_tri_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_td", ii_E9027.valor_max_td_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_p3c", ii_E9027.valor_max_p3c_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_p3d", ii_E9027.valor_max_p3d_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_p4c", ii_E9027.valor_max_p4c_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_p4d", ii_E9027.valor_max_p4d_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_comb", ii_E9027.valor_max_comb_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_pd", ii_E9027.valor_max_pd_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_L04", ii_E9027.valor_max_L04_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_L05", ii_E9027.valor_max_L05_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_L06", ii_E9027.valor_max_L06_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_L07", ii_E9027.valor_max_L07_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_L08", ii_E9027.valor_max_L08_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_s6", ii_E9027.valor_max_s6_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_cc", ii_E9027.valor_max_cc_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_jp", ii_E9027.valor_max_jp_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_q_e", ii_E9027.valor_max_q_e_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_p_e", ii_E9027.valor_max_p_e_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_pd_e", ii_E9027.valor_max_pd_e_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_t_e", ii_E9027.valor_max_t_e_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_td_e", ii_E9027.valor_max_td_e_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_b_e", ii_E9027.valor_max_b_e_9027);
                        // Bound from the _P property, mirroring the column-to-property mapping
                        // done when reading.
                        Cmd.Parameters.AddWithValue("@valor_max_s_e", ii_E9027.valor_max_s_e_9027_P);
                        Cmd.Parameters.AddWithValue("@valor_max_bm", ii_E9027.valor_max_bm_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_bc", ii_E9027.valor_max_bc_9027);
                        Cmd.Parameters.AddWithValue("@valor_max_bi", ii_E9027.valor_max_bi_9027);
                        Cmd.Parameters.AddWithValue("@valor_por_dia", ii_E9027.valor_por_dia_9027);
                        // The user fills the 33rd and last marker, after valor_por_dia; a null
                        // user becomes an empty string.
                        Cmd.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
                       
                        try
                        {
                            // Only an exception counts as failure. A procedure call that affects
                            // zero rows still goes on to commit and returns an empty string.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // Rollback errors are swallowed, so the caller sees the execute
                                // error rather than a secondary one.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            // The execute error's message is passed through Borra_Char_Esp and
                            // returned. Callers tell success from failure only by checking for the
                            // empty string.
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            return MyError;
                        }

                        // Commit runs only after a clean execute. If Commit itself throws, control
                        // goes to the catch just below, not to the outermost one.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        // Covers failures after the transaction began but outside the execute
                        // handler, such as binding from a null object or a failed Commit. It tries
                        // a rollback and then leaves the using block, so the method falls through
                        // to the fixed message.
                        try
                        {
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Reached when the connection or transaction could not be set up; the message is
                // cleaned the same way as execute errors.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Returned only after the inner handler swallowed an exception. The caller gets this
            // fixed text with a "@01#MSG#" prefix instead of the real message.
            MyError = "@01#MSG#No Actualizo el maximo de jugada por estacion reg9027 %";
            return MyError;

        }


        #endregion

        #region REG9019 Sustitucion Secuencia estacion

        /// <summary>
        /// Busca la sencuencia de estacion
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
        public List<ty_ESencuencia_Est> Busca_Sec_Est(string ii_Estacion)
        {

            // Result list, returned only when at least one row is mapped. No rows or any failure
            // gives null.
            List<ty_ESencuencia_Est> Le = new List<ty_ESencuencia_Est>();
            string SQL = "";
            System.Data.DataTable DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
            long li_cant = 0;

            // There is no empty-station guard here, unlike Busca_MaxJugada_Estacion, so a blank
            // station still runs the query with an empty value. A null station throws on this
            // line, before any try block.
            ii_Estacion = ii_Estacion.ToString().Trim();
        
            // Filters by company and station. The two AddWithValue calls below follow that same
            // positional order.
            SQL = "select * from reg9019 where compania_9019 = ? and " +
                "  estacion_9019 = ?" ;

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    // The inner catch covers Open, Fill and row mapping. The outer catch covers
                    // building the connection, for example from a malformed connection string.
                    try
                    {

                        connection01.Open();
                        OleDbCommand IsCommand = connection01.CreateCommand();
                        IsCommand.CommandText = SQL;
                        IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        OleDbDataAdapter Oda = new OleDbDataAdapter();
                        Oda.SelectCommand = IsCommand;
                        Oda.Fill(DT01);
                        li_cant = DT01.Rows.Count;
                        // An empty result gives null rather than an empty list, the same as the
                        // other Busca methods.
                        if (li_cant <= 0)
                        {
                            return null;
                        }
                        for (int k = 0; k < li_cant; k++)
                        {
                            ty_ESencuencia_Est z = new ty_ESencuencia_Est();
                            // Station and sequence are upper-cased and trimmed. The company column
                            // is not copied into the object, because the query already fixed it to
                            // MyCompania.
                            z.estacion_9019 = DT01.Rows[k]["estacion_9019"].ToString().ToUpper().Trim();
                            z.secuencia_9019 = DT01.Rows[k]["secuencia_9019"].ToString().ToUpper().Trim();
                            // The number goes through ToString and int.Parse, so any value whose
                            // text is a plain integer works, such as a stored 12 giving "12" and
                            // then 12. A NULL becomes an empty string, and a value such as "12.5"
                            // has a fractional part; both make int.Parse throw, and the whole call
                            // then returns null.
                            z.numero_9019 = int.Parse(DT01.Rows[k]["numero_9019"].ToString());


                            Le.Add(z);
                        }
                    }
                    catch (Exception cic)
                    {
                        // A single unparsable row discards every row already mapped; no partial
                        // list is returned.
                        return null;
                    }
                }
            }
            catch (Exception yuio)
            {
                return null;
            }

            return Le;

        }
        /// <summary>
        /// Guarda la sencuencia de estacioones reg9019
        /// </summary>
        /// <param name="ii_E9019"></param>
        /// <param name="ii_usuario"></param>
        /// <returns></returns>
        public string Inserta_9019(ty_ESencuencia_Est ii_E9019, string ii_usuario, string ii_mode)
        {

            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    // The transaction wraps one statement, either the update or the insert, chosen
                    // just below.
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // Only "m", in either case, selects the update; every other mode,
                        // including "a", inserts. A null ii_mode throws here, the catch below
                        // swallows it, and the call returns the fixed reg9019 message.
                        if (ii_mode.ToLower() == "m")
                        {
                        

                            // The update is keyed by company, station and sequence. The bound values
                            // follow the placeholder order: number, modified-by, date, company,
                            // station, sequence.
                            query = "update reg9019 set numero_9019 = ?," +
                                "modifi_por_9019 = ?," +
                                "fecha_mod_9019 = ? where compania_9019 = ? and estacion_9019 = ? and " +
                                "secuencia_9019 = ?";
                            Cmd.Parameters.AddWithValue("@numero", ii_E9019.numero_9019);
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            // Stores today's date as text with no time part. The "/" in a custom
                            // format is the current culture's date separator, so the exact stored
                            // text can differ between machines.
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9019.estacion_9019 ?? "");
                            Cmd.Parameters.AddWithValue("@secuencia", ii_E9019.secuencia_9019 ?? "");
                        }
                        else
                        {
                           
                             // The insert names no columns, so its eight values must follow
                             // reg9019's physical column order exactly. A change to the table's
                             // columns breaks this statement until the value list here is changed
                             // to match.
                             query = "insert into reg9019 values( " +
                            "?," + // compania
                            "?," + // Estacion
                            "?," + // secuencia
                            "?," + // numero secuencia
                            "?," + // creado por
                            "?," + // Fecha creac
                            "?," + // modfi por
                            "?)" ;   // fecha modifi
                            // Insert bindings follow the marker order: company, station, sequence,
                            // number, then the two audit pairs.
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9019.estacion_9019 ?? "");
                            Cmd.Parameters.AddWithValue("@secuencia", ii_E9019.secuencia_9019 ?? "");
                            Cmd.Parameters.AddWithValue("@numero", ii_E9019.numero_9019);
                            Cmd.Parameters.AddWithValue("@creado_por", ii_usuario ?? "");
                            // Creation and modification dates both get today, and the same user
                            // fills both created-by and modified-by, so a new row starts with
                            // matching audit pairs.
                            Cmd.Parameters.AddWithValue("@fecha_cre", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            

                        }

                        LogCant = 0;
                        Log_Error = false;
                        // CommandText is set after the parameters were added. That is fine, since
                        // both only need to be in place before ExecuteNonQuery.
                        Cmd.CommandText = query;
                       
                        try
                        {
                            // Any database error on the insert or update surfaces here. An update
                            // whose key matches no row raises nothing and still commits with an
                            // empty-string result.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // A failed rollback is ignored so the execute error is what gets
                                // reported.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            // Returns the cleaned execute error; the transaction has already been
                            // rolled back or abandoned.
                            return MyError;
                        }

                        // Commit happens only after a successful execute; a commit failure is
                        // caught below.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        // Catches binding failures, a null mode or a failed Commit. It tries a
                        // rollback and then falls through to the fixed reg9019 message after the
                        // using block.
                        try
                        {
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Connection or transaction setup failures return their own cleaned message, with
                // nothing to roll back.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Reached only when the inner handler swallowed an exception; the real error text is
            // lost.
            MyError = "@01#MSG#No Actualizo la sencuancia de estacion reg9019 %";
            return MyError;

        }


        #endregion
        #region REG9029 hora para crear el archivo automatica

        /// <summary>
        /// Busca el reg9029
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
        public List<ty_E9029> Busca_9029(string ii_Estacion)
        {

            // Result list, returned only when rows were fetched and every one mapped.
            List<ty_E9029> Le = new List<ty_E9029>();
            string SQL = "";
            System.Data.DataTable DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
            long li_cant = 0;

            // No blank-station guard; an empty station still queries the database.
            ii_Estacion = ii_Estacion.ToString().Trim();
          

            // Company and station filters are bound in this positional order below.
            SQL = "select * from reg9029 where compania_9029 = ? and " +
                "  estacion_9029 = ?" ;

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        connection01.Open();
                        OleDbCommand IsCommand = connection01.CreateCommand();
                        IsCommand.CommandText = SQL;
                        IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        OleDbDataAdapter Oda = new OleDbDataAdapter();
                        Oda.SelectCommand = IsCommand;
                        Oda.Fill(DT01);
                        // Zero rows gives null, not an empty list.
                        li_cant = DT01.Rows.Count;
                        if (li_cant <= 0)
                        {
                            return null;
                        }
                        for (int k = 0; k < li_cant; k++)
                        {
                            ty_E9029 z = new ty_E9029();
                            z.estacion_9029 = DT01.Rows[k]["estacion_9029"].ToString().ToUpper().Trim();
                            // dia_9029 is unboxed directly to int, so the column value must be a
                            // 32-bit integer. A NULL, a smallint (Int16) or a decimal throws the
                            // cast, and the whole call returns null.
                            z.dia_9029 = (int)DT01.Rows[k]["dia_9029"];
                            // The time is kept as upper-cased trimmed text; no time parsing or
                            // validation happens here.
                            z.hora_9029 = DT01.Rows[k]["hora_9029"].ToString().ToUpper().Trim();


                            Le.Add(z);
                        }
                    }
                    catch (Exception cic)
                    {
                        // Any mapping or query failure drops every row already read and returns
                        // null.
                        return null;
                    }
                }
            }
            catch (Exception yuio)
            {
                return null;
            }

            return Le;

        }
        /// <summary>
        /// Guarda reg9029
        /// </summary>
        /// <param name="ii_E9029"></param>
        /// <param name="ii_usuario"></param>
        /// <returns></returns>
        public string Inserta_9029(ty_E9029 ii_E9029, string ii_usuario, string ii_mode)
        {
    
            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    // One transaction per call, covering only the single update or insert below.
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // "m" or "M" updates; any other mode inserts. A null mode throws and ends
                        // in the fixed reg9029 message.
                        if (ii_mode.ToLower() == "m")
                        {


                            // Seven positional placeholders, bound below in the same order:
                            // station, day, time, user, date, then company and station for the
                            // key. Unlike reg9019, station is among the updated columns.
                            query = "update reg9029 set estacion_9029 = ?," +
                                    "dia_9029 = ?," +
                                    "hora_9029 = ?," +
                                    "modifi_por_9029 = ?," +
                                    "fecha_mod_9029 = ? where compania_9029 = ? and estacion_9029 = ?";
                            // The station used in SET and the one used in WHERE are the same
                            // value, so the station column keeps its value. The update rewrites
                            // day, time and the modification fields on every reg9029 row for this
                            // company and station, not on one row picked by day.
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9029.estacion_9029 ?? "");
                            // The day is bound as the object's int value, and the time as text
                            // with null sent as an empty string.
                            Cmd.Parameters.AddWithValue("@dia", ii_E9029.dia_9029);
                            Cmd.Parameters.AddWithValue("@hora", ii_E9029.hora_9029 ?? "");
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@compania_w", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion_w", ii_E9029.estacion_9029 ?? "");
                        }
                        else
                        {

                            // The insert names no columns; the day goes in the third position and
                            // the time text in the fourth, following the table's column order.
                            query = "insert into reg9029 values( " +
                           "?," + // compania
                           "?," + // Estacion
                           "?," + // dia ejecucion
                           "?," + // intervalo
                           "?," + // creado por
                           "?," + // Fecha creac
                           "?," + // modfi por
                           "?)";   // fecha modifi
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9029.estacion_9029 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9029.dia_9029);
                            Cmd.Parameters.AddWithValue("@hora", ii_E9029.hora_9029 ?? "");
                            Cmd.Parameters.AddWithValue("@creado_por", ii_usuario ?? "");
                            // Both audit dates are today's date text, in the same
                            // culture-dependent "yyyy/MM/dd" form as the update.
                            Cmd.Parameters.AddWithValue("@fecha_cre", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));


                        }

                        LogCant = 0;
                        Log_Error = false;
                        Cmd.CommandText = query;
                    
                        try
                        {
                            // Only an exception is treated as failure; zero affected rows still
                            // commits and returns an empty string.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // Rollback errors are dropped so the execute error is reported.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            return MyError;
                        }

                        // Commit follows a clean execute; if it throws, the handler below catches
                        // it and the fixed message is returned.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        // Swallows failures such as a null ii_E9029 during binding. After the
                        // rollback attempt, control falls to the fixed reg9029 text.
                        try
                        {
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Setup failures (building the connection, Open, BeginTransaction) return their
                // cleaned message.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Returned only when the inner handler caught and discarded an exception.
            MyError = "@01#MSG#No Actualizo hora de creacion de archivo automatica reg9029 %";
            return MyError;

        }


        #endregion
        #region REG9031 Hora para pasar archivo recuperacion automatica
        /// <summary>
        /// Busca el Reg9031
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
        public List<ty_E9031> Busca_9031(string ii_Estacion)
        {

            // Result list; null replaces it when nothing matches or any step throws.
            List<ty_E9031> Le = new List<ty_E9031>();
            string SQL = "";
            System.Data.DataTable DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
            long li_cant = 0;

            // No blank-station guard. A null station throws here, outside every try block.
            ii_Estacion = ii_Estacion.ToString().Trim();


            // Two positional filters, company first and station second, matching the binding
            // order.
            SQL = "select * from reg9031 where compania_9031 = ? and " +
                "  estacion_9031 = ?";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        connection01.Open();
                        OleDbCommand IsCommand = connection01.CreateCommand();
                        IsCommand.CommandText = SQL;
                        IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        OleDbDataAdapter Oda = new OleDbDataAdapter();
                        Oda.SelectCommand = IsCommand;
                        Oda.Fill(DT01);
                        li_cant = DT01.Rows.Count;
                        if (li_cant <= 0)
                        {
                            // No rows gives null.
                            return null;
                        }
                        for (int k = 0; k < li_cant; k++)
                        {
                            ty_E9031 z = new ty_E9031();
                            z.estacion_9031 = DT01.Rows[k]["estacion_9031"].ToString().ToUpper().Trim();
                            // Same strict int unboxing as in Busca_9029: any other stored type, or
                            // NULL, throws and turns the whole result into null.
                            z.dia_9031 = (int)DT01.Rows[k]["dia_9031"];
                            // The time stays as upper-cased trimmed text.
                            z.hora_9031 = DT01.Rows[k]["hora_9031"].ToString().ToUpper().Trim();


                            Le.Add(z);
                        }
                    }
                    catch (Exception cic)
                    {
                        // A single failing row discards the rows read so far.
                        return null;
                    }
                }
            }
            catch (Exception yuio)
            {
                return null;
            }

            return Le;

        }
        /// <summary>
        /// Guarda Reg9031
        /// </summary>
        /// <param name="ii_E9031"></param>
        /// <param name="ii_usuario"></param>
        /// <returns></returns>
        public string Inserta_9031(ty_E9031 ii_E9031, string ii_usuario, string ii_mode)
        {

            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // Case-insensitive "m" updates; everything else inserts. A null mode ends
                        // in the fixed reg9031 message.
                        if (ii_mode.ToLower() == "m")
                        {


                            // Placeholder order is station, day, time, user, date, company, station,
                            // and the AddWithValue calls below follow it.
                            query = "update reg9031 set estacion_9031 = ?," +
                                "dia_9031 = ?," +
                                "hora_9031 = ?," +
                                "modifi_por_9031 = ?," +
                                "fecha_mod_9031 = ? where compania_9031 = ? and estacion_9031 = ?";
                            // Station is both the SET value and the WHERE key, so every reg9031
                            // row for this company and station gets the new day and time.
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9031.estacion_9031 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9031.dia_9031);
                            Cmd.Parameters.AddWithValue("@hora", ii_E9031.hora_9031 ?? "");
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@compania_w", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion_w", ii_E9031.estacion_9031 ?? "");
                        }
                        else
                        {

                            // The insert has no column list; the eight values must follow
                            // reg9031's column order, with the time text in the fourth position.
                            query = "insert into reg9031 values( " +
                            "?," + // compania
                            "?," + // Estacion
                            "?," + // dia  auto 
                            "?," + // intervalo
                            "?," + // creado por
                            "?," + // Fecha creac
                            "?," + // modfi por
                            "?)"  ;   // fecha modifi
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9031.estacion_9031 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9031.dia_9031);
                            Cmd.Parameters.AddWithValue("@hora", ii_E9031.hora_9031 ?? "");
                            Cmd.Parameters.AddWithValue("@creado_por", ii_usuario ?? "");
                            // Creation and modification dates are both today's date text, and the
                            // same user fills both audit names.
                            Cmd.Parameters.AddWithValue("@fecha_cre", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));


                        }

                        LogCant = 0;
                        Log_Error = false;
                        Cmd.CommandText = query;
                       
                        try
                        {
                            // The affected-row count is not used to decide the outcome; only an
                            // exception reports an error.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // A rollback failure is ignored so the original error is returned.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            return MyError;
                        }
                        // Commit only after the execute succeeded; a commit exception goes to the
                        // handler below.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        try
                        {
                            // Swallowed failures here lead to the fixed reg9031 message after the
                            // using block.
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Connection setup errors are cleaned through Borra_Char_Esp and returned
                // directly.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Fixed failure text, returned only after the inner handler discarded an exception.
            MyError = "@01#MSG#No Actualizo hora de recuperacion de archivo automatica reg9031 %";
            return MyError;

        }


        #endregion

        #region REG9033 Intervalo para pasar archivo recuperacion automatica
        /// <summary>
        /// Busca el Reg9033
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
        public List<ty_E9033> Busca_9033(string ii_Estacion)
        {

            // Result list, returned only when at least one row maps cleanly.
            List<ty_E9033> Le = new List<ty_E9033>();
            string SQL = "";
            System.Data.DataTable DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
            long li_cant = 0;

            // No blank-station guard; the query runs with whatever station is given.
            ii_Estacion = ii_Estacion.ToString().Trim();


            // Company and station filters, bound positionally in this order.
            SQL = "select * from reg9033 where compania_9033 = ? and " +
                "  estacion_9033 = ?";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        connection01.Open();
                        OleDbCommand IsCommand = connection01.CreateCommand();
                        IsCommand.CommandText = SQL;
                        IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        OleDbDataAdapter Oda = new OleDbDataAdapter();
                        Oda.SelectCommand = IsCommand;
                        Oda.Fill(DT01);
                        li_cant = DT01.Rows.Count;
                        if (li_cant <= 0)
                        {
                            // No rows gives null rather than an empty list.
                            return null;
                        }
                        for (int k = 0; k < li_cant; k++)
                        {
                            ty_E9033 z = new ty_E9033();
                            z.estacion_9033 = DT01.Rows[k]["estacion_9033"].ToString().ToUpper().Trim();
                            // The day must be stored as a 32-bit integer for the unboxing cast.
                            // NULL or another numeric type throws, and the call returns null.
                            z.dia_9033 = (int)DT01.Rows[k]["dia_9033"];
                            // The interval is read as upper-cased trimmed text, not as a number,
                            // so its format is not checked here.
                            z.intervalo_9033 = DT01.Rows[k]["intervalo_9033"].ToString().ToUpper().Trim();


                            Le.Add(z);
                        }
                    }
                    catch (Exception cic)
                    {
                        // Any failure throws away the partial list and returns null.
                        return null;
                    }
                }
            }
            catch (Exception yuio)
            {
                return null;
            }

            return Le;

        }
        /// <summary>
        /// Guarda Reg9033
        /// </summary>
        /// <param name="ii_E9033"></param>
        /// <param name="ii_usuario"></param>
        /// <returns></returns>
        public string Inserta_9033(ty_E9033 ii_E9033, string ii_usuario, string ii_mode)
        {

            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // "m" or "M" updates; any other mode inserts. A null mode falls through to
                        // the fixed reg9033 message.
                        if (ii_mode.ToLower() == "m")
                        {


                            // Positional order is station, day, interval, user, date, company,
                            // station, and the bindings below must keep it.
                            query = "update reg9033 set estacion_9033 = ?," +
                                "dia_9033 = ?," +
                                "intervalo_9033 = ?," +
                                "modifi_por_9033 = ?," +
                                "fecha_mod_9033 = ? where compania_9033 = ? and estacion_9033 = ?";
                            // Station serves as both the SET value and the key, so all reg9033
                            // rows for this company and station receive the same day and interval.
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9033.estacion_9033 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9033.dia_9033);
                            // The interval is sent as text, with null sent as an empty string; no
                            // numeric conversion is done.
                            Cmd.Parameters.AddWithValue("@intervalo", ii_E9033.intervalo_9033 ?? "");
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@compania_w", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion_w", ii_E9033.estacion_9033 ?? "");
                        }
                        else
                        {

                            // The insert has no column list, so the values must match reg9033's
                            // column order, with the interval text fourth.
                            query = "insert into reg9033 values( " +
                            "?," + // compania
                            "?," + // Estacion
                            "?," + // dia  auto 
                            "?," + // intervalo
                            "?," + // creado por
                            "?," + // Fecha creac
                            "?," + // modfi por
                            "?)" ;   // fecha modifi
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9033.estacion_9033 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9033.dia_9033);
                            Cmd.Parameters.AddWithValue("@intervalo", ii_E9033.intervalo_9033 ?? "");
                            Cmd.Parameters.AddWithValue("@creado_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_cre", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            // Audit fields: the same user and today's date text for both creation
                            // and modification.
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));


                        }

                        LogCant = 0;
                        Log_Error = false;
                        Cmd.CommandText = query;
                    
                        try
                        {
                            // Errors from the database surface here; a zero-row update still
                            // commits as success.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // A failed rollback is ignored so the caller sees the execute
                                // error.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            return MyError;
                        }

                        // Commit after a clean execute; a commit exception goes to the catch
                        // below.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        try
                        {
                            // After the rollback attempt, control leaves the using block and the
                            // fixed reg9033 message is returned.
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Setup failures return their cleaned message with no rollback.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Fixed text, returned only when an exception was swallowed by the inner handler.
            MyError = "@01#MSG#No Actualizo intervalo de recuperacion de archivo automatica reg9033 %";
            return MyError;

        }


        #endregion

        #region REG9035 Intervalo para pasar archivo recuperacion automatica
        /// <summary>
        /// Busca el Reg9035
        /// </summary>
        /// <param name="ii_Estacion"></param>
        /// <returns></returns>
        public List<ty_E9035> Busca_9035(string ii_Estacion)
        {

            // Result list; null stands for both "no rows" and "failure".
            List<ty_E9035> Le = new List<ty_E9035>();
            string SQL = "";
            System.Data.DataTable DT01 = new System.Data.DataTable(Lee_DTName("DT01"));
            long li_cant = 0;

            // No blank-station guard here either; a null station throws before the try.
            ii_Estacion = ii_Estacion.ToString().Trim();


            // Company and station filters, bound positionally in this order.
            SQL = "select * from reg9035 where compania_9035 = ? and " +
                "  estacion_9035 = ?";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        connection01.Open();
                        OleDbCommand IsCommand = connection01.CreateCommand();
                        IsCommand.CommandText = SQL;
                        IsCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        IsCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        OleDbDataAdapter Oda = new OleDbDataAdapter();
                        Oda.SelectCommand = IsCommand;
                        Oda.Fill(DT01);
                        li_cant = DT01.Rows.Count;
                        if (li_cant <= 0)
                        {
                            // Zero rows gives null.
                            return null;
                        }
                        for (int k = 0; k < li_cant; k++)
                        {
                            ty_E9035 z = new ty_E9035();
                            z.estacion_9035 = DT01.Rows[k]["estacion_9035"].ToString().ToUpper().Trim();
                            // Strict int unboxing of the day; any other stored type or NULL makes
                            // the whole call return null.
                            z.dia_9035 = (int)DT01.Rows[k]["dia_9035"];
                            // The interval stays as upper-cased trimmed text.
                            z.intervalo_9035 = DT01.Rows[k]["intervalo_9035"].ToString().ToUpper().Trim();


                            Le.Add(z);
                        }
                    }
                    catch (Exception cic)
                    {
                        // One failing row discards everything mapped so far.
                        return null;
                    }
                }
            }
            catch (Exception yuio)
            {
                return null;
            }

            return Le;

        }
        /// <summary>
        /// Guarda Reg9035
        /// </summary>
        /// <param name="ii_E9035"></param>
        /// <param name="ii_usuario"></param>
        /// <returns></returns>
        public string Inserta_9035(ty_E9035 ii_E9035, string ii_usuario, string ii_mode)
        {

            bool Log_Error = false;
            string MyError = "";
            long LogCant = 0;

            string query = "";

            try
            {
                using (OleDbConnection connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    connection01.Open();
                    OleDbTransaction trans = connection01.BeginTransaction();
                    OleDbCommand Cmd = connection01.CreateCommand();
                    Cmd.Transaction = trans;

                    try
                    {

                        // Case-insensitive "m" updates and everything else inserts. A null mode
                        // ends in the fixed reg9035 message.
                        if (ii_mode.ToLower() == "m")
                        {


                            // Positional order is station, day, interval, user, date, company, station.
                            query = "update reg9035 set estacion_9035 = ?," +
                                "dia_9035 = ?," +
                                "intervalo_9035 = ?," +
                                "modifi_por_9035 = ?," +
                                "fecha_mod_9035 = ? where compania_9035 = ? and estacion_9035 = ?";
                            // Station is both the SET value and the key, so all reg9035 rows for
                            // this company and station get the same day and interval.
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9035.estacion_9035 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9035.dia_9035);
                            Cmd.Parameters.AddWithValue("@intervalo", ii_E9035.intervalo_9035 ?? "");
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@compania_w", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion_w", ii_E9035.estacion_9035 ?? "");
                        }
                        else
                        {

                            // The insert names no columns; the eight values must follow reg9035's
                            // column order, with the interval text fourth.
                            query = "insert into reg9035 values( " +
                            "?," + // compania
                            "?," + // Estacion
                            "?," + // dia  auto 
                            "?," + // intervalo
                            "?," + // creado por
                            "?," + // Fecha creac
                            "?," + // modfi por
                            "?)" ;   // fecha modifi
                            Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            Cmd.Parameters.AddWithValue("@estacion", ii_E9035.estacion_9035 ?? "");
                            Cmd.Parameters.AddWithValue("@dia", ii_E9035.dia_9035);
                            Cmd.Parameters.AddWithValue("@intervalo", ii_E9035.intervalo_9035 ?? "");
                            Cmd.Parameters.AddWithValue("@creado_por", ii_usuario ?? "");
                            Cmd.Parameters.AddWithValue("@fecha_cre", System.DateTime.Now.ToString("yyyy/MM/dd"));
                            Cmd.Parameters.AddWithValue("@modifi_por", ii_usuario ?? "");
                            // Both audit dates get today's culture-formatted date text.
                            Cmd.Parameters.AddWithValue("@fecha_mod", System.DateTime.Now.ToString("yyyy/MM/dd"));


                        }

                        LogCant = 0;
                        Log_Error = false;
                        Cmd.CommandText = query;
                     
                        try
                        {
                            // Only an exception signals failure; the row count is not checked.
                            LogCant = Cmd.ExecuteNonQuery();
                        }
                        catch (Exception ie)
                        {

                            try
                            {
                                // Rollback errors are swallowed so the execute error is returned.
                                trans.Rollback();
                            }
                            catch (Exception er)
                            {
                            }
                            ;
                            MyError = new Lib_BELRELOR().Borra_Char_Esp(ie.Message);
                            return MyError;
                        }

                        // Commit only after success; a commit exception is caught below.
                        trans.Commit();
                        return "";

                    }
                    catch (Exception et_)
                    {

                        try
                        {
                            // Swallowed failures lead to the fixed reg9035 message after the using
                            // block.
                            trans.Rollback();
                        }
                        catch (Exception et3)
                        {
                        }
                        ;
                    }
                }
            }
            catch (Exception et)
            {
                // Connection or transaction setup failures return their cleaned message.
                MyError = new Lib_BELRELOR().Borra_Char_Esp(et.Message);
                return MyError;
            }

            // Returned only after the inner handler discarded an exception; the real cause is not
            // reported to the caller.
            MyError = "@01#MSG#No Actualizo intervalo de recuperacion de archivo control reg9035 %";
            return MyError;

        }


        #endregion



    }
}
