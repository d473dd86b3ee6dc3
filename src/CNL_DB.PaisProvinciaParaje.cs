/*
 * Reads and writes the company's catalog and lottery tables through OleDb, and searches, copies
 * and adjusts in-memory lists of ty_ELoteria. Every database method opens its own connection from
 * MyConnectionString_01 and binds values to positional ? markers in the order they are added, and
 * most of them filter by MyCompania. The readers fill a DataTable, let the using block close the
 * connection and then read the rows. The writers run their statements inside one transaction and
 * report the outcome either as a Boolean or as a text in which "" means success. Lee_Grupo_Loteria
 * builds a ty_ELoteria from reg9007b, and the Pasa_ methods work on lists of such objects by
 * matching grupo_9007. Most methods catch every exception and return a default value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TELVADEX
{
    public partial class CNL_DB
    {              
        /// <summary>
        /// Returns descr_0019 from reg0019 for the company and the grupo_tipo_0019 key, upper-cased
        /// and trimmed. An empty key returns "" without touching the database. A null key passes
        /// that test and is bound as "", because "" + null is "". No row, a database error or a
        /// null description (DBNull.ToString() is "") all give "".
        /// </summary>
        public String Lee_Descr_0019(String ii_Campo)
        {
            // This is an exact comparison with "", so a key made only of spaces is not trimmed and
            // goes to the database as it is.
            if (ii_Campo == "") return "";

            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
            String ls_query = "";
            String li_dtname    = Lee_DTName("");            
            // The table name is "DT01" followed by whatever Lee_DTName("") returns. The name takes
            // no part in the query.
            DataTable DT01 = new DataTable("DT01" + li_dtname);

            try
            {                                          
                     using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                        {
                              cn.Open();

                               ls_query = " Select descr_0019 " +
                                          " from reg0019 " +
                                          " where compania_0019 = ?" +
                                          " and  grupo_tipo_0019 = ?";

                                 // OleDb ignores the @names given to AddWithValue and binds by
                                 // position. The company must therefore be added first and the key
                                 // second to match the two ? markers in the WHERE clause.
                                 OleDbCommand cmd01 = cn.CreateCommand();
                                 cmd01.CommandText = ls_query;
                                 // MyCompania is turned into text by concatenation before it is
                                 // bound, so compania_0019 is compared against a string value.
                                 cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                                 cmd01.Parameters.AddWithValue("@campo", "" + ii_Campo);
                                 OleDbDataAdapter da01 =  new OleDbDataAdapter();
                                 da01.SelectCommand = cmd01;
                                 da01.Fill(DT01);                                    
                        }

                       // The rows are read only after the using block has closed the connection,
                       // which works because the DataTable already holds them. The loop returns on
                       // its first pass, so when several rows match, only the first one the
                       // database hands back is used. The query has no ORDER BY, so that order is
                       // not fixed.
                       Int64 ll_num_dt01 = DT01.Rows.Count;
                       if (ll_num_dt01 > 0)
                         {                     
                             for (int t = 0; t < ll_num_dt01; t++)
                                { 
                                     return DT01.Rows[t]["descr_0019"].ToString().ToUpper().Trim();
                                }
                         }
                       else
                            return "";
            }
            catch (Exception ex)
            {
             
            }

            return "";
        }

        /// <summary>
        /// Does the same lookup as Lee_Descr_0019, but against reg0015 keyed by grupo_sec_0015. It
        /// returns "" for an empty key, no row or any error, and otherwise the first row's
        /// descr_0015, upper-cased and trimmed.
        /// </summary>
        public String Lee_Descr_0015(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
            String ls_query = "";
            String li_dtname = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + li_dtname);

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    ls_query = " Select descr_0015 " +
                               " from reg0015 " +
                               " where compania_0015 = ?" +
                               " and  grupo_sec_0015 = ?";

                    // The company and the key are bound in that order to the two ? markers.
                    // Swapping the AddWithValue calls would swap the values compared in the WHERE
                    // clause.
                    OleDbCommand cmd01 = cn.CreateCommand();
                    cmd01.CommandText = ls_query;
                    cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd01.Parameters.AddWithValue("@campo", "" + ii_Campo);
                    OleDbDataAdapter da01 = new OleDbDataAdapter();
                    da01.SelectCommand = cmd01;
                    da01.Fill(DT01);
                }

                // The count is held in an Int64, but the loop index is an int. The first pass
                // returns in any case, so only row 0 is ever read.
                Int64 ll_num_dt01 = DT01.Rows.Count;
                if (ll_num_dt01 > 0)
                {
                    for (int t = 0; t < ll_num_dt01; t++)
                    {
                        return DT01.Rows[t]["descr_0015"].ToString().ToUpper().Trim();
                    }
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
            }

            return "";
        }      

        /// <summary>
        /// Inserts one country row into REG2012a when the mode is "a", and updates it for any other
        /// mode, including null. Both run inside a transaction, and the method returns whether the
        /// statement committed. The creation and modification stamps come from the client's clock
        /// as "yyyy/MM/dd HH:mm:ss" text, whereas the 2012b, 2012f and 2012g writers let the server
        /// fill them with GETDATE().
        /// </summary>
        public Boolean UpdateInsert_2012a(EPais ii_EPais, String ii_usuario, String ii_modo)
        {
            
            String descr_err = "";
            Boolean ok = false;
            Boolean aplico = false;
            Int64 filas_afectadas = 0;

            DateTime currentDate = DateTime.Now;
            String ls_fecha_actual = "";
            // HH is a 24-hour clock, so a quarter past two in the afternoon is written as
            // 14:15:00. In a .NET custom format the '/' is replaced by the current culture's date
            // separator, so the text can differ between machines.
            ls_fecha_actual = currentDate.ToString("yyyy/MM/dd HH:mm:ss");

            string ls_modulo = "BNL";

            String ls_query = "";            

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        // The command is given the transaction right after it is created. OleDb
                        // refuses to run a command on a connection with a pending local
                        // transaction unless the command carries that transaction.
                        OleDbTransaction tr = cn.BeginTransaction();
                        OleDbCommand cmd01 = cn.CreateCommand();
                        cmd01.Transaction = tr;

                        if (ii_modo == "a")
                        {
                            // No column list is named, so the 14 values fill the table's columns
                            // in their defined order. They are bound in the order they are added,
                            // from @compania through @fecha_mod, and any change in the table's
                            // column count or order breaks this statement.
                            ls_query = " INSERT INTO " +
                                       " REG2012a " +
                                       " VALUES" +
                                       "(?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                            cmd01.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            cmd01.Parameters.AddWithValue("@pais", "" + ii_EPais.pais_2012a);
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EPais.descr_2012a);
                            cmd01.Parameters.AddWithValue("@moneda", "" + ii_EPais.moneda_2012a);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EPais.statu_2012a);
                            // These four values are sent as the text of their ToString calls
                            // rather than as typed values, which leaves the conversion to the
                            // database.
                            cmd01.Parameters.AddWithValue("@meta", ii_EPais.meta_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EPais.latitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EPais.longitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EPais.altitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EPais.poligono_2012a);
                            cmd01.Parameters.AddWithValue("@creado_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@fecha_creado", ls_fecha_actual);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@fecha_mod", ls_fecha_actual);
                        }
                        else
                        {
                            // Ten columns are set and the row is chosen by company and country, so
                            // pais_2012a itself never changes and the creator columns keep their
                            // insert values. The parameters below must follow the ? markers: the
                            // ten SET values first, then the two WHERE values.
                            ls_query = " UPDATE REG2012a " +
                                       " SET  " +
                                       " descr_2012a= ?" + "," +
                                       " moneda_2012a= ?" + "," +
                                       " statu_2012a= ?" + "," +
                                       " meta_2012a= ?" + "," +
                                       " latitud_2012a= ?" + "," +
                                       " longitud_2012a= ?" + "," +
                                       " altitud_2012a= ?" + "," +
                                       " poligono_2012a= ?" + "," +
                                       " modifi_por_2012a= ?" + "," +
                                       " fecha_mod_2012a= ?" +
                                       " Where compania_2012a = ? and " +
                                       " pais_2012a = ?";

                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EPais.descr_2012a);
                            cmd01.Parameters.AddWithValue("@moneda", "" + ii_EPais.moneda_2012a);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EPais.statu_2012a);
                            cmd01.Parameters.AddWithValue("@meta", ii_EPais.meta_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EPais.latitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EPais.longitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EPais.altitud_2012a.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EPais.poligono_2012a);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@fecha_mod", ls_fecha_actual);
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@pais", "" + ii_EPais.pais_2012a);
                        }
                                                                       
                        // The affected-row count is stored but never tested, so an update whose
                        // WHERE clause matches no row still commits and returns true.
                        filas_afectadas = 0;
                        ok = false;
                        cmd01.CommandText = ls_query;

                        try
                        {
                            filas_afectadas = cmd01.ExecuteNonQuery();
                            tr.Commit();
                            ok = true;
                            return true;                            
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                tr.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            return false;                           
                        }
                        
                    }
                    catch (Exception e1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }   
        }

        /// <summary>
        /// Returns true when reg9021 has a row for the company whose lottery belongs to group
        /// ii_GrupoLoteria (the lotteries come from reg9007), dated after ii_Fecha, and reg9022 has
        /// no row for ii_LoteriaAct on ii_Fecha. The NOT EXISTS part does not refer to the outer
        /// row, so a single reg9022 row for that lottery and date empties the whole result and
        /// gives false. Any error also gives false.
        /// </summary>
        public Boolean Existe_9021_FechaMayor(string ii_GrupoLoteria, string ii_LoteriaAct, DateTime ii_Fecha)
        {
            String ls_query = "";            
            Boolean blln = false;

            DataTable DT31 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

          ls_query= " select * from reg9021 where compania_9021=?" +                                                        
                          " and  loteria_9021 in(select loteria_9007 from reg9007 where grupo_9007=?) "+
                          " AND  fecha_9021> ?" +
                          " and  not exists(select * from reg9022 where loteria_9022=? and fecha_9022=?)";                          

                    OleDbCommand cmd31 = cn.CreateCommand();
                    cmd31.CommandText = ls_query;
                    // The five values fill the markers in order: company, group, date, lottery and
                    // the same date again. Both dates are "yyyy/MM/dd" text with no time part, and
                    // the database converts them for the comparisons.
                    cmd31.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd31.Parameters.AddWithValue("@grupo", "" + ii_GrupoLoteria);
                    cmd31.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd"));
                    cmd31.Parameters.AddWithValue("@loteria", "" + ii_LoteriaAct);
                    cmd31.Parameters.AddWithValue("@fecha_pre", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter da31 = new OleDbDataAdapter();
                    da31.SelectCommand = cmd31;
                    da31.Fill(DT31);
                }

                // Only the number of rows matters here. None of the selected columns are read.
                Int64 ll_num_dt31 = DT31.Rows.Count;               
                if (ll_num_dt31 <= 0)                
                    blln = false;   
                else 
                {
                    blln = true;                  
                }

                return blln;
            }
            catch (Exception ex)
            {

            }        
            
            return blln;
        }

      /// <summary>
      /// Runs the procedure LNumGanadores_9022 for company, lottery and date, and returns true when
      /// it yields any row. Each row overwrites rr_EPremio.fecha and rr_EPremio.sorteo, so after
      /// several rows the caller sees the last row's values. blln is set to true before any row is
      /// parsed, so a row that fails to parse passes through the catch and still gives true, with
      /// rr_EPremio possibly only partly filled.
      /// </summary>
      public Boolean Existe_Ganadores_9022(String ii_Loteria, DateTime ii_Fecha, ref ty_EPremio rr_EPremio)
      {
         String ls_query = "";
         Boolean blln = false;
         DataTable DT31 = new DataTable(Lee_DTName("DT01"));
         try
         {
            using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
            {
               cn.Open();

               // The procedure is called by writing its name and three markers into the command
               // text, with CommandType left at Text. The markers take company, lottery and date
               // in the order the parameters are added.
               ls_query = " LNumGanadores_9022 ?, ?, ?";

               OleDbCommand cmd31 = cn.CreateCommand();
               cmd31.CommandText = ls_query;
               cmd31.Parameters.AddWithValue("@compania", "" + MyCompania);
               cmd31.Parameters.AddWithValue("@loteria", "" + ii_Loteria);
               cmd31.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd"));
               OleDbDataAdapter da31 = new OleDbDataAdapter();
               da31.SelectCommand = cmd31;
               da31.Fill(DT31);
            }
            Int64 ll_num_dt31 = DT31.Rows.Count;
            if (ll_num_dt31 <= 0)
               blln = false;
            else
            {
               blln = true;

               for(int i = 0; i < ll_num_dt31; i++)
               {
                  // Both values are parsed back from their ToString text. DateTime.Parse and
                  // int.Parse use the current culture, and a DBNull in either column becomes "",
                  // which makes the parse throw FormatException.
                  rr_EPremio.fecha = DateTime.Parse(DT31.Rows[i]["fecha_9022"].ToString().Trim());
                  rr_EPremio.sorteo = int.Parse(DT31.Rows[i]["sorteo_9022"].ToString().Trim());
               }
            }
            return blln;
         }
         catch (Exception ex)
         {
         }
         return blln;
      }      

        /// <summary>
        /// Finds the first entry whose grupo_9007 equals ii_Grupo, using an exact, case-sensitive
        /// string comparison, and returns a Pasa_ELoteria copy of it. Changes to the result
        /// therefore leave the list entry untouched. No match, a null list or a null entry before
        /// the match all give the empty ty_ELoteria made at the start, since the loop's exception
        /// is caught.
        /// </summary>
        public ty_ELoteria Pasa_DeLEGLoteria(string ii_Grupo, List<ty_ELoteria> ii_LELoteria)
        {
            ty_ELoteria rr_ELoteria = new ty_ELoteria();

            try
            {
               foreach (ty_ELoteria valor in ii_LELoteria)
               {
                  if (valor.grupo_9007 == ii_Grupo)
                  {
                     rr_ELoteria = Pasa_ELoteria(valor);
                     return rr_ELoteria;
                  }
               }
            }
            catch (Exception ex)
            {
            }
            return rr_ELoteria;
        }

        /// <summary>
        /// Searches the same way as Pasa_DeLEGLoteria, but returns the matching entry itself rather
        /// than a copy, so any change the caller makes also changes the entry in ii_LELoteria. No
        /// match, a null list or a null entry before the match give a fresh empty ty_ELoteria,
        /// never null.
        /// </summary>
        public ty_ELoteria Pasa_ELoteria_XGrupo(string ii_Grupo, List<ty_ELoteria> ii_LELoteria)
        {
            try
            {
               foreach (ty_ELoteria valor in ii_LELoteria)
               {
                  if (valor.grupo_9007 == ii_Grupo)
                        return valor;                  
               }
            }
            catch (Exception ex)
            {
            }
            return new ty_ELoteria();
        }

        /// <summary>
        /// Copies every field of the lottery into a new ty_ELoteria, so the caller can change the
        /// copy without touching the cached entry. The LCD and LGN lists are shared with the
        /// original, since their readers only look them up. A null input gives an empty
        /// ty_ELoteria.
        /// </summary>
        public ty_ELoteria Pasa_ELoteria(ty_ELoteria ii_ELoteria)
        {
            ty_ELoteria rr_ELoteria = new ty_ELoteria();
            if (ii_ELoteria == null)
                return rr_ELoteria;

            // GetFields() with no binding flags returns only public fields, so private fields and
            // properties are not copied and keep whatever a new ty_ELoteria starts with.
            // Reference-type fields are copied as references, so any reference-type field other
            // than LCD and LGN is shared in the same way.
            foreach (System.Reflection.FieldInfo campo in typeof(ty_ELoteria).GetFields())
            {
                // Static fields belong to the type rather than to the instance, and readonly
                // fields keep the values set at construction, so only writable instance fields are
                // copied.
                if (!campo.IsStatic && !campo.IsInitOnly)
                    campo.SetValue(rr_ELoteria, campo.GetValue(ii_ELoteria));
            }
            return rr_ELoteria;
        }

        /// <summary>
        /// A new list with a Pasa_ELoteria copy of each entry, in the same order. A ticket works
        /// on this copy, so a reload of the shared list during the sale does not change it. A null
        /// list gives an empty list.
        /// </summary>
        public List<ty_ELoteria> Pasa_LELoteria(List<ty_ELoteria> ii_LELoteria)
        {
            List<ty_ELoteria> rr_LELoteria = new List<ty_ELoteria>();
            try
            {
                foreach (ty_ELoteria valor in ii_LELoteria)
                {
                    // Pasa_ELoteria turns a null entry into an empty ty_ELoteria, so the result
                    // keeps the same count and positions as the input list.
                    rr_LELoteria.Add(Pasa_ELoteria(valor));
                }
            }
            catch (Exception ex)
            {
            }
            return rr_LELoteria;
        }

        /// <summary>
        /// Opens the closing hour of every lottery in the list to the end of the day ("235959",
        /// the HHmmss form of hora_cierre_9007). It is used on the lotteries read for a later play
        /// date, whose draws are not closed by the time of day of the sale.
        /// </summary>
        public void Pasa_Abre_HoraCierre(ref List<ty_ELoteria> rr_LELoteria)
        {
            try
            {
                // Only the objects in the list change, in place, and the list itself is never
                // replaced. Any other list holding the same instances, such as an entry returned
                // by Pasa_ELoteria_XGrupo, sees the new hour as well, while Pasa_ELoteria copies
                // do not. A null entry stops the loop through the catch, and the entries before it
                // have already been changed.
                foreach (ty_ELoteria valor in rr_LELoteria)
                {
                    valor.hora_cierre_9007 = "235959";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// True when the stored procedure LPAGOT returns at least one row for company, station and
        /// ticket document. An empty station or ticket, or no rows, give false. Any error gives
        /// true, so an unconfirmed ticket is treated as already paid.
        /// </summary>
        public Boolean Existe_PagoTicket(String ii_estacion, String ii_Doc_Ticket)
        {
            // Null arguments pass this test and are bound as "", because "" + null is "".
            if (ii_estacion == "" || ii_Doc_Ticket == "")
                return false;
            
            String ls_query = "";
            ls_query = " LPAGOT ?" + "," +
                            "?" + "," +
                            "?";
            
            DataTable DT61 = new DataTable(Lee_DTName("DT01"));
            
            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    // The three markers take company, station and ticket document, in the order
                    // the parameters are added.
                    OleDbCommand cmd61 = cn.CreateCommand();
                    cmd61.CommandText = ls_query;
                    cmd61.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd61.Parameters.AddWithValue("@estacion", "" + ii_estacion);
                    cmd61.Parameters.AddWithValue("@doc_ticket", "" + ii_Doc_Ticket);
                    OleDbDataAdapter da61 = new OleDbDataAdapter();
                    da61.SelectCommand = cmd61;
                    da61.Fill(DT61);                    
                }

                // Only whether any row came back is used. The columns returned by LPAGOT are never
                // read.
                Int64 ll_num_dt61 = DT61.Rows.Count;
           
                if (ll_num_dt61 > 0)
                    return true;
           
            }
            catch (Exception ex) { return true; }

            return false;
            
        }

        /// <summary>
        /// Inserts one REG2012b row keyed by company and provincia_2012b when the mode is "a", and
        /// updates it for any other mode. It returns true once the single statement commits and
        /// false on any error. Unlike UpdateInsert_2012a, both stamps come from the server's
        /// GETDATE() rather than from the client's clock.
        /// </summary>
        public Boolean UpdateInsert_2012b(EProvincia ii_EProvincia, String ii_usuario, String ii_modo)
        {
            String descr_err = "";
            Boolean ok = false;
            Boolean aplico = false;
            Int64 filas_afectadas = 0;

            DateTime currentDate = DateTime.Now;
            String ls_fecha_actual = "";
            ls_fecha_actual = currentDate.ToString("yyyy/MM/dd HH:mm:ss");

            string ls_modulo = "BNL";

            String ls_query = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction tr = cn.BeginTransaction();
                        OleDbCommand cmd01 = cn.CreateCommand();
                        cmd01.Transaction = tr;

                        if (ii_modo == "a")
                        {
                            // The statement gives fourteen values in the table's column order:
                            // eleven markers, GETDATE(), a twelfth marker for @modifi_por, then
                            // GETDATE() again. Judging by the parameters around them, the two
                            // GETDATE() calls sit where UpdateInsert_2012a sends @fecha_creado and
                            // @fecha_mod.
                            ls_query = " INSERT INTO " +
                                       " REG2012b " +
                                       " VALUES" +
                                       "(?,?,?,?,?,?,?,?,?,?,?," +
                                       " GETDATE() " + "," +
                                       "?" + "," +
                                       " GETDATE() " + ")";

                            cmd01.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            cmd01.Parameters.AddWithValue("@provincia", "" + ii_EProvincia.provincia_2012b);
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EProvincia.descr_2012b);
                            cmd01.Parameters.AddWithValue("@pais", "" + ii_EProvincia.pais_2012b);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EProvincia.statu_2012b);
                            cmd01.Parameters.AddWithValue("@meta", ii_EProvincia.meta_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EProvincia.latitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EProvincia.longitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EProvincia.altitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EProvincia.poligono_2012b);
                            cmd01.Parameters.AddWithValue("@creado_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                        }
                        else
                        {
                            // An update can move the row to another pais_2012b, but it never
                            // changes company or provincia_2012b, which select the row.
                            // fecha_mod_2012b is set by the server.
                            ls_query = " UPDATE REG2012b " +
                                       " SET  " +
                                       " descr_2012b =?," + 
                                       " pais_2012b= ?" + "," +
                                       " statu_2012b= ?" + "," +
                                       " meta_2012b= ?" + "," +
                                       " latitud_2012b= ?" + "," +
                                       " longitud_2012b= ?" + "," +
                                       " altitud_2012b= ?" + "," +
                                       " poligono_2012b= ?" + "," +
                                       " modifi_por_2012b= ?" + "," +
                                       " fecha_mod_2012b= GETDATE() " +
                                       " Where compania_2012b = ? and " +
                                       " provincia_2012b = ?";

                            // The nine SET values are bound first, in the order of the markers,
                            // and are followed by company and province for the WHERE clause.
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EProvincia.descr_2012b);
                            cmd01.Parameters.AddWithValue("@pais", "" + ii_EProvincia.pais_2012b);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EProvincia.statu_2012b);
                            cmd01.Parameters.AddWithValue("@meta", ii_EProvincia.meta_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EProvincia.latitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EProvincia.longitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EProvincia.altitud_2012b.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EProvincia.poligono_2012b);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@provincia", "" + ii_EProvincia.provincia_2012b);
                        }

                        filas_afectadas = 0;
                        ok = false;
                        cmd01.CommandText = ls_query;

                        try
                        {
                            // As in UpdateInsert_2012a, the affected-row count is not checked, so
                            // an update that matches no province still commits and returns true.
                            filas_afectadas = cmd01.ExecuteNonQuery();
                            tr.Commit();
                            ok = true;
                            return true;                        
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                tr.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            return false;
                        }
                    
                    }
                    catch (Exception e1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads descr_2012a from reg2012a by company and pais_2012a, the table and key that
        /// UpdateInsert_2012a writes. It returns the first row's value upper-cased and trimmed, or
        /// "" for an empty key, no row or any error.
        /// </summary>
        public String Lee_Descr_2012a(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
            String ls_query = "";
            String li_dtname = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + li_dtname);

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    ls_query = " Select descr_2012a " +
                               " from reg2012a " +
                               " where compania_2012a = ?" +
                               " and  pais_2012a = ?";

                    OleDbCommand cmd01 = cn.CreateCommand();
                    cmd01.CommandText = ls_query;
                    cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd01.Parameters.AddWithValue("@campo", "" + ii_Campo);
                    OleDbDataAdapter da01 = new OleDbDataAdapter();
                    da01.SelectCommand = cmd01;
                    da01.Fill(DT01);
                }

                Int64 ll_num_dt01 = DT01.Rows.Count;
                if (ll_num_dt01 > 0)
                {
                    for (int t = 0; t < ll_num_dt01; t++)
                    {
                        return DT01.Rows[t]["descr_2012a"].ToString().ToUpper().Trim();
                    }
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
            }

            return "";
        }

        /// <summary>
        /// Writes the reg9000m rows for one lottery group from ii_E9000m in a single transaction.
        /// It returns "" on success, and every error text it builds begins with "Error". In mode
        /// "m" the group's existing rows are deleted first, so the delete and the 100 inserts
        /// commit or roll back together. Any other mode runs only the inserts.
        /// </summary>
        public String Inserta_9000m(E9000m[] ii_E9000m, String ii_GLoteria, String ii_Usuario, String ii_Modo)
        {            
            // These Trim calls run before any try block, so a null user, mode or group throws
            // NullReferenceException to the caller instead of producing an error text.
            ii_Usuario = ii_Usuario.Trim();
            ii_Modo = ii_Modo.Trim();
            ii_GLoteria = ii_GLoteria.Trim();
            
            try
            {
                Int64 filas_afectadas = 0;
                String ls_query = "";
                
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    // The transaction is started before any statement, so the delete below and
                    // every insert share it.
                    OleDbTransaction tr = cn.BeginTransaction();

                    OleDbCommand cmd01 = cn.CreateCommand();

                    cmd01.Transaction = tr;

                    try
                    {
                        if (ii_Modo == "m")
                        {
                            ls_query = " delete from reg9000m " +
                                        " where compania_9000m =  ?" +                                                                                         
                                        " and  grupo_loteria_9000m = ?";

                            filas_afectadas = 0;
                            cmd01.CommandText = ls_query;
                            // The same command object is reused for the delete and for every
                            // insert. Clearing the parameters keeps leftovers from shifting the
                            // positional binding.
                            cmd01.Parameters.Clear();
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@grupo_loteria", ii_GLoteria);

                            try
                            {
                                filas_afectadas = cmd01.ExecuteNonQuery();
                            }
                            catch (Exception ex1) 
                            {
                                try
                                {
                                    tr.Rollback();
                                    return "Error Al Borrar La Configuracion De Grupo Numero : " + ex1.ToString();
                                }
                                catch (Exception e2) { }
                            }
                        }

                        // The loop reads indexes 1 through 100, so ii_E9000m needs at least 101
                        // elements, and element 0 is never read. A shorter array throws
                        // IndexOutOfRangeException. That is caught by the catch at line 641, which
                        // rolls back and returns an error text.
                        for (int i = 1; i <= 100; i++)
                        {                            
                            // EXEC with five markers calls procedure I9000m, which takes company,
                            // group, Jugada, Grupo and user in that order. For example, i = 1
                            // sends the values of ii_E9000m[1], and i = 100 sends those of
                            // ii_E9000m[100].
                            ls_query    = " EXEC I9000m ?" + "," +
                                            "?" + "," +   
                                            "?" + "," +
                                            "?" + "," +
                                            "?";

                            filas_afectadas = 0;
                            cmd01.CommandText = ls_query;
                            cmd01.Parameters.Clear();
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@grupo_loteria", ii_GLoteria);
                            // Jugada and Grupo are passed as their ToString text. A null element
                            // of ii_E9000m throws here, outside the inner try, and ends in the
                            // outer catch, which rolls back.
                            cmd01.Parameters.AddWithValue("@jugada", ii_E9000m[i].Jugada.ToString());
                            cmd01.Parameters.AddWithValue("@grupo", ii_E9000m[i].Grupo.ToString());
                            cmd01.Parameters.AddWithValue("@usuario", ii_Usuario);

                            try
                            {
                                filas_afectadas = cmd01.ExecuteNonQuery();
                            }
                            catch (Exception ex1) 
                            {
                                // A failed insert rolls back the whole transaction, including the
                                // delete done in mode "m", so the group keeps the rows it had
                                // before the call.
                                try
                                {
                                    tr.Rollback();
                                    return "Error Insertando: " + ex1.ToString();
                                }
                                catch (Exception e2) { }
                            }

                        }

                        tr.Commit();
                    }
                    catch (Exception e1) { 
                        try
                        {
                            tr.Rollback();
                        }
                        catch (Exception e2) { } 
                        return "Error: " + e1.ToString();
                    }
                   
                }
            }
            catch (Exception ex) 
            {               
                    return "Error: " + ex.ToString(); 
            }
            // An empty string is the success signal, so callers must test for "" rather than for
            // null.
            return "";
        }

        /// <summary>
        /// Runs the caller's SQL text as a single non-query command inside a transaction; any
        /// statement text is run as given, not only deletes. It returns "" after a commit, and
        /// otherwise the error message, upper-cased, trimmed and passed through Lib_BELRELOR's
        /// Borra_Char_Esp.
        /// </summary>
        public String Ejecuta_Delete(String ii_Query)
        {
            String descr_err = "";
            Boolean ok= false;
            Boolean aplico = false;
            Int64 filas_afectadas = 0;
       
            String ls_query = "";
            
            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction tr = cn.BeginTransaction();                       
                        OleDbCommand cmd01 = cn.CreateCommand();                                                  
                        cmd01.Transaction = tr;                                             
                        
                        // The text is used as it is, with no parameters, so any values in it must
                        // already be written into the string by the caller.
                        ls_query = ii_Query;

                        filas_afectadas = 0;
                        ok = false;
                        cmd01.CommandText = ls_query;

                        try
                        {
                            filas_afectadas = cmd01.ExecuteNonQuery();
                            tr.Commit();
                            ok = true;
                            return "";
                        }
                        catch (Exception ex)
                        {                           
                            descr_err = ex.Message.ToString().ToUpper().Trim(); 
                            try
                            {
                                tr.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }

                            descr_err = ex.Message.ToString().ToUpper().Trim();

                            // Each of the three error paths builds its text the same way, so
                            // callers get text of the same form whether the failure came while
                            // opening, executing or committing.
                            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
                            descr_err = Lib_BELRELOR_tmp.Borra_Char_Esp(descr_err);                            

                            return descr_err;                            
                        }
                        
                    }
                    catch (Exception e1)
                    {
                        descr_err = e1.Message.ToString().ToUpper().Trim();

                        Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
                        descr_err = Lib_BELRELOR_tmp.Borra_Char_Esp(descr_err);

                        return descr_err;
                    }
                }
            }
            catch (Exception ex)
            {                
                descr_err = ex.Message.ToString().ToUpper().Trim();

                Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
                descr_err = Lib_BELRELOR_tmp.Borra_Char_Esp(descr_err);

                return descr_err;
            }
        }

        /// <summary>
        /// Reads descr_2012f from reg2012f by company and paraje_2012f, the key that
        /// UpdateInsert_2012f writes. It returns "" for an empty key, no row or any error, and
        /// otherwise the first row's value upper-cased and trimmed.
        /// </summary>
        public String Lee_Descr_2012f(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
            String ls_query = "";
            String li_dtname = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + li_dtname);

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    ls_query = " Select descr_2012f " +
                               " from reg2012f " +
                               " where compania_2012f = ?" +
                               " and  paraje_2012f = ?";

                    OleDbCommand cmd01 = cn.CreateCommand();
                    cmd01.CommandText = ls_query;
                    cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd01.Parameters.AddWithValue("@campo", "" + ii_Campo);
                    OleDbDataAdapter da01 = new OleDbDataAdapter();
                    da01.SelectCommand = cmd01;
                    da01.Fill(DT01);
                }

                Int64 ll_num_dt01 = DT01.Rows.Count;
                if (ll_num_dt01 > 0)
                {
                    for (int t = 0; t < ll_num_dt01; t++)
                    {
                        return DT01.Rows[t]["descr_2012f"].ToString().ToUpper().Trim();
                    }
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
            }

            return "";
        }

        /// <summary>
        /// Inserts one REG2012g row keyed by sub_barrio_2012g when the mode is "a", and updates it
        /// for any other mode. It works in a transaction, uses server GETDATE() stamps and follows
        /// the same shape as UpdateInsert_2012b and UpdateInsert_2012f. An update can change
        /// paraje_2012g, while company and sub_barrio_2012g select the row and stay fixed.
        /// </summary>
        public Boolean UpdateInsert_2012g(ESubBarrio ii_ESubBarrio, String ii_usuario, String ii_modo)
        {
            String descr_err = "";
            Boolean ok = false;
            Boolean aplico = false;
            Int64 filas_afectadas = 0;

            DateTime currentDate = DateTime.Now;
            String ls_fecha_actual = "";
            ls_fecha_actual = currentDate.ToString("yyyy/MM/dd HH:mm:ss");

            string ls_modulo = "BNL";

            String ls_query = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction tr = cn.BeginTransaction();
                        OleDbCommand cmd01 = cn.CreateCommand();
                        cmd01.Transaction = tr;

                        if (ii_modo == "a")
                        {
                            // Eleven markers, GETDATE(), the @modifi_por marker and GETDATE()
                            // again give fourteen values. They must match the table's column count
                            // and order, because no column list is named.
                            ls_query = " INSERT INTO " +
                                       " REG2012g " +
                                       " VALUES" +
                                       "(?,?,?,?,?,?,?,?,?,?,?," +
                                       " GETDATE() " + "," +
                                       "?" + "," +
                                       " GETDATE()" + ")";

                            cmd01.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            cmd01.Parameters.AddWithValue("@sub_barrio", "" + ii_ESubBarrio.sub_barrio_2012g);
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_ESubBarrio.descr_2012g);
                            cmd01.Parameters.AddWithValue("@paraje", "" + ii_ESubBarrio.paraje_2012g);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_ESubBarrio.statu_2012g);
                            cmd01.Parameters.AddWithValue("@meta", ii_ESubBarrio.meta_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_ESubBarrio.latitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_ESubBarrio.longitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_ESubBarrio.altitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_ESubBarrio.poligono_2012g);
                            cmd01.Parameters.AddWithValue("@creado_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                        }
                        else
                        {
                            ls_query = " UPDATE REG2012g " +
                                       " SET  " +
                                       " descr_2012g =?," +
                                       " paraje_2012g= ?" + "," +
                                       " statu_2012g= ?" + "," +
                                       " meta_2012g= ?" + "," +
                                       " latitud_2012g= ?" + "," +
                                       " longitud_2012g= ?" + "," +
                                       " altitud_2012g= ?" + "," +
                                       " poligono_2012g= ?" + "," +
                                       " modifi_por_2012g= ?" + "," +
                                       " fecha_mod_2012g= GETDATE() " +
                                       " Where compania_2012g = ? and " +
                                       " sub_barrio_2012g = ?";

                            // The nine SET values are added in marker order, and company and
                            // sub_barrio come last to fill the WHERE clause.
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_ESubBarrio.descr_2012g);
                            cmd01.Parameters.AddWithValue("@paraje", "" + ii_ESubBarrio.paraje_2012g);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_ESubBarrio.statu_2012g);
                            cmd01.Parameters.AddWithValue("@meta", ii_ESubBarrio.meta_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_ESubBarrio.latitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_ESubBarrio.longitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_ESubBarrio.altitud_2012g.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_ESubBarrio.poligono_2012g);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@sub_barrio", "" + ii_ESubBarrio.sub_barrio_2012g);
                        }

                        filas_afectadas = 0;
                        ok = false;
                        cmd01.CommandText = ls_query;

                        try
                        {
                            // filas_afectadas is not checked, so true means the statement ran and
                            // committed, not that a row changed.
                            filas_afectadas = cmd01.ExecuteNonQuery();
                            tr.Commit();
                            ok = true;
                            return true;
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                tr.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            return false;
                        }

                    }
                    catch (Exception e1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads descr_2012e from reg2012e by company and seccion_2012e. It returns "" for an empty
        /// key, no row or any error, and otherwise the first row's value upper-cased and trimmed.
        /// </summary>
        public String Lee_Descr_2012e(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR Lib_BELRELOR_tmp = new Lib_BELRELOR();
            String ls_query = "";
            String li_dtname = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + li_dtname);

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    ls_query = " Select descr_2012e " +
                               " from reg2012e " +
                               " where compania_2012e = ?" +
                               " and  seccion_2012e = ?";

                    OleDbCommand cmd01 = cn.CreateCommand();
                    cmd01.CommandText = ls_query;
                    cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd01.Parameters.AddWithValue("@campo", "" + ii_Campo);
                    OleDbDataAdapter da01 = new OleDbDataAdapter();
                    da01.SelectCommand = cmd01;
                    da01.Fill(DT01);
                }

                Int64 ll_num_dt01 = DT01.Rows.Count;
                if (ll_num_dt01 > 0)
                {
                    for (int t = 0; t < ll_num_dt01; t++)
                    {
                        return DT01.Rows[t]["descr_2012e"].ToString().ToUpper().Trim();
                    }
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
            }

            return "";
        }

        /// <summary>
        /// Inserts one REG2012f row keyed by paraje_2012f when the mode is "a", and updates it
        /// otherwise, within a transaction. An update can change seccion_2012f, while company and
        /// paraje_2012f select the row. The method returns true after the commit and false when
        /// opening, binding, executing or committing fails.
        /// </summary>
        public Boolean UpdateInsert_2012f(EParaje ii_EParaje, String ii_usuario, String ii_modo)
        {
            String descr_err = "";
            Boolean ok = false;
            Boolean aplico = false;
            Int64 filas_afectadas = 0;

            DateTime currentDate = DateTime.Now;
            String ls_fecha_actual = "";
            ls_fecha_actual = currentDate.ToString("yyyy/MM/dd HH:mm:ss");

            string ls_modulo = "BNL";

            String ls_query = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction tr = cn.BeginTransaction();
                        OleDbCommand cmd01 = cn.CreateCommand();
                        cmd01.Transaction = tr;

                        if (ii_modo == "a")
                        {
                            // The two GETDATE() calls are evaluated by the database, so both
                            // stamps use the server's clock.
                            ls_query = " INSERT INTO " +
                                       " REG2012f " +
                                       " VALUES" +
                                       "(?,?,?,?,?,?,?,?,?,?,?," +
                                       " GETDATE() " + "," +
                                       "?" + "," +
                                       " GETDATE()" + ")";

                            cmd01.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            cmd01.Parameters.AddWithValue("@paraje", "" + ii_EParaje.paraje_2012f);
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EParaje.descr_2012f);
                            cmd01.Parameters.AddWithValue("@seccion", "" + ii_EParaje.seccion_2012f);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EParaje.statu_2012f);
                            cmd01.Parameters.AddWithValue("@meta", ii_EParaje.meta_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EParaje.latitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EParaje.longitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EParaje.altitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EParaje.poligono_2012f);
                            cmd01.Parameters.AddWithValue("@creado_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                        }
                        else
                        {
                            ls_query = " UPDATE REG2012f " +
                                       " SET  " +
                                       " descr_2012f =?," +
                                       " seccion_2012f = ?" + "," +
                                       " statu_2012f= ?" + "," +
                                       " meta_2012f= ?" + "," +
                                       " latitud_2012f= ?" + "," +
                                       " longitud_2012f= ?" + "," +
                                       " altitud_2012f= ?" + "," +
                                       " poligono_2012f= ?" + "," +
                                       " modifi_por_2012f= ?" + "," +
                                       " fecha_mod_2012f= GETDATE() " +
                                       " Where compania_2012f = ? and " +
                                       " paraje_2012f = ?";

                            // The order of these AddWithValue calls must follow the SET markers,
                            // with company and paraje last for the WHERE clause. Moving one of
                            // them writes its value into a different column.
                            cmd01.Parameters.AddWithValue("@descr", "" + ii_EParaje.descr_2012f);
                            cmd01.Parameters.AddWithValue("@seccion", "" + ii_EParaje.seccion_2012f);
                            cmd01.Parameters.AddWithValue("@statu", "" + ii_EParaje.statu_2012f);
                            cmd01.Parameters.AddWithValue("@meta", ii_EParaje.meta_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@latitud", ii_EParaje.latitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@longitud", ii_EParaje.longitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@altitud", ii_EParaje.altitud_2012f.ToString());
                            cmd01.Parameters.AddWithValue("@poligono", "" + ii_EParaje.poligono_2012f);
                            cmd01.Parameters.AddWithValue("@modifi_por", "" + ii_usuario);
                            cmd01.Parameters.AddWithValue("@compania", "" + MyCompania);
                            cmd01.Parameters.AddWithValue("@paraje", "" + ii_EParaje.paraje_2012f);
                        }

                        filas_afectadas = 0;
                        ok = false;
                        cmd01.CommandText = ls_query;

                        try
                        {
                            // The commit runs directly after a successful ExecuteNonQuery. If the
                            // commit itself throws, the same catch attempts a rollback and returns
                            // false.
                            filas_afectadas = cmd01.ExecuteNonQuery();
                            tr.Commit();
                            ok = true;
                            return true;
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                tr.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            return false;
                        }

                    }
                    catch (Exception e1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a ty_ELoteria from the first reg9007b row for the company and group ii_Grupo. It
        /// returns null when no row exists or any read fails, unlike the Pasa_ helpers, which
        /// return empty objects. grupo_9007 is filled from grupo_9007b, so Pasa_DeLEGLoteria and
        /// Pasa_ELoteria_XGrupo can later find the result by group.
        /// </summary>
        public ty_ELoteria Lee_Grupo_Loteria(string ii_Grupo)
        {
            string ls_query = "";
            string li_dtname = Lee_DTName("");
            DataTable DT81 = new DataTable("DT01" + li_dtname);
            DataTable DT71 = new DataTable("DT71" + li_dtname);
            ty_ELoteria rr_ELoteria = new ty_ELoteria();

            // DayOfWeek counts from Sunday as 0, so adding 1 gives "1" for Sunday through "7" for
            // Saturday, based on the date that Lee_Fecha_Servidor returns.
            String ls_dayweek = "" + ((int)(Lee_Fecha_Servidor().DayOfWeek + 1));

            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();

                    ls_query = " select * from reg9007b where compania_9007b = ? and grupo_9007b =  ?";

                    OleDbCommand cmd81 = cn.CreateCommand();
                    cmd81.CommandText = ls_query;
                    cmd81.Parameters.AddWithValue("@compania", "" + MyCompania);
                    cmd81.Parameters.AddWithValue("@grupo", "" + ii_Grupo);
                    OleDbDataAdapter da81 = new OleDbDataAdapter();
                    da81.SelectCommand = cmd81;
                    da81.Fill(DT81);
                }

                Int64 ll_num_dt81 = DT81.Rows.Count;

                // An empty result gives null, so callers must check for null before using the
                // return value.
                if (ll_num_dt81 <= 0) return null;

                int i81 = 0;

                rr_ELoteria = new ty_ELoteria();
                // Only row 0 is read. Any further rows for the group are ignored.
                rr_ELoteria.grupo_9007 = DT81.Rows[i81]["grupo_9007b"].ToString().Trim();
                rr_ELoteria.descr_9007b = DT81.Rows[i81]["descr_9007b"].ToString().Trim();
                rr_ELoteria.descr_corta_9007b = DT81.Rows[i81]["descr_corta_9007b"].ToString().Trim();
                rr_ELoteria.statu_9007b = DT81.Rows[i81]["statu_9007b"].ToString().Trim();
                // The (int) and (decimal) casts unbox the column values directly, so they succeed
                // only when the provider returns exactly Int32 or Decimal. A DBNull, or another
                // numeric type such as Int16, throws InvalidCastException, and the catch turns
                // that into a null result.
                rr_ELoteria.orden_9007b = (int)(DT81.Rows[i81]["orden_9007b"]);
                rr_ELoteria.color_9007b = DT81.Rows[i81]["color_9007b"].ToString().Trim();
                rr_ELoteria.empieza_en_9007b = (int)(DT81.Rows[i81]["empieza_en_9007b"]);
                rr_ELoteria.repite_num_9007b = DT81.Rows[i81]["repite_num_9007b"].ToString().Trim();
                rr_ELoteria.boleto_apuesta_9007b = (int)(DT81.Rows[i81]["boleto_apuesta_9007b"]);
                rr_ELoteria.sorteo_max_sec_9007b = (int)(DT81.Rows[i81]["sorteo_max_sec_9007b"]);
                rr_ELoteria.grupo_imp_9007b = DT81.Rows[i81]["grupo_imp_9007b"].ToString().Trim();
                rr_ELoteria.tipo_jugada_esp_9007b = DT81.Rows[i81]["tipo_jugada_esp_9007b"].ToString().Trim();                
                rr_ELoteria.aprobar_ip_9007b = DT81.Rows[i81]["aprobar_ip_9007b"].ToString().Trim();
                rr_ELoteria.aprobar_puerto_9007b = (int)(DT81.Rows[i81]["aprobar_puerto_9007b"]);
                rr_ELoteria.aprobar_url_9007b = DT81.Rows[i81]["aprobar_url_9007b"].ToString().Trim();
                rr_ELoteria.consorcio_a_9007b = DT81.Rows[i81]["consorcio_a_9007b"].ToString().Trim();
                rr_ELoteria.dig_num_gana_9007b = DT81.Rows[i81]["dig_num_gana_9007b"].ToString().Trim();
                rr_ELoteria.intervalo_9007b = (int)(DT81.Rows[i81]["intervalo_9007b"]);
                rr_ELoteria.jp_cant_x_ticket_9007b = (int)(DT81.Rows[i81]["jp_cant_x_ticket_9007b"]);
                rr_ELoteria.jp_v_min_9007b = (decimal)(DT81.Rows[i81]["jp_v_min_9007b"]);
                rr_ELoteria.jp_v_min_gratis_9007b = (decimal)(DT81.Rows[i81]["jp_v_min_gratis_9007b"]);
                rr_ELoteria.seg_desp_premio_9007b = (int)(DT81.Rows[i81]["seg_desp_premio_9007b"]);
                rr_ELoteria.sec_pago_9007b = DT81.Rows[i81]["sec_pago_9007b"].ToString().Trim();
                rr_ELoteria.grupo_h_9007b = DT81.Rows[i81]["grupo_h_9007b"].ToString().Trim();

                // After this step a caller sees "" both for a stored "NA" and for a stored empty
                // value, and cannot tell the two apart.
                if (rr_ELoteria.consorcio_a_9007b == "NA")
                    rr_ELoteria.consorcio_a_9007b = "";

                // sorteo_9021 and acumulado_act_9008e are not read from reg9007b. They are set to
                // -1 on every object this method returns.
                rr_ELoteria.sorteo_9021 = -1;
                rr_ELoteria.acumulado_act_9008e = -1;

                // LGN and LCD come back null, and Pasa_ELoteria copies that null into its copies.
                // Code that reads these lists from a group loaded here must therefore handle null.
                rr_ELoteria.LGN = null;
                rr_ELoteria.LCD = null;
                return rr_ELoteria;                                               
            }
            catch (Exception ex)
            {
               
            }
            return null;
        }
    }
}
