/*
 * Reads and writes a database through OLE DB for this partial class. Most calls are stored
 * procedures, written as a procedure name followed by positional ? placeholders. Each
 * DataTable-based method opens its own connection on MyConnectionString_01 and binds MyCompania
 * first, then the caller's values in placeholder order. It fills a DataTable and copies values
 * from the first row into ref outputs or a return value, catching every exception and falling back
 * to untouched outputs, 0, false or null. The two Inserta methods and Insert_reg_r001_Esp each run
 * one command in a transaction and report the outcome as text or a bool. esta_numero_ganador and
 * esta_dos_ganador are pure matching helpers that busca_ganaron_tripleta_ss uses to filter rows in
 * memory.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
        {

        /// <summary>
        /// Calls PBGanaQui with company, lottery, start text, end text and one number, then copies
        /// four integers from the first returned row into the ref outputs. When no row comes back,
        /// or the query throws, the outputs keep whatever the caller passed in, so callers should
        /// preset them. Null strings are sent as empty text.
        /// </summary>
        public void busca_ganaron_quiniela_pp(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, int N01, ref int ii_cantidad, ref int  paga_quini_1p, ref int  paga_quini_2p, ref int paga_quini_3p )
        {
        // dado los numero verifica cuanto ganaron quiniela
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));         
         long q2;
         // Five placeholders, bound in the order the AddWithValue calls run below: company,
         // lottery, start, end, number. Reordering those calls changes which value each procedure
         // argument receives.
         string vsql = " PBGanaQui  ?,?,?,?,?";

         try
         {
             // The using block closes the connection on every exit, including the return inside it
             // and exceptions handled by the catch below.
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 cmd2.Parameters.AddWithValue("?", N01);
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 // Only the first row is read; any further rows are ignored.
                 q2 = mtable.Rows.Count;
                 if (q2 >0)
                    {
                        // Each column is converted to int. A value that does not fit throws, the
                        // catch swallows it, and any outputs already assigned above that line keep
                        // their new values.
                        ii_cantidad = Convert.ToInt32(mtable.Rows[0][0]);
                        paga_quini_1p = Convert.ToInt32(mtable.Rows[0][1]);
                        paga_quini_2p = Convert.ToInt32(mtable.Rows[0][2]);
                        paga_quini_3p = Convert.ToInt32(mtable.Rows[0][3]);                        
                    }


                     return;
               }
         }
         catch (Exception)
         {
             // Every failure ends silently, so the caller cannot tell an error from a query that
             // found nothing.
             return;

         }

        }
        /// <summary>
        /// Same flow as the quiniela lookup, but with two numbers and two double outputs: the count
        /// from column 0 and the amount from column 1 of the first row.
        /// </summary>
        public void busca_ganaron_pale_pp(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, int N01, int N02, ref double ii_cantidad, ref double ii_valor)
        {
        // dado los numero verifica cuanto ganaron pale
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
 
         long q2;
         // Six placeholders: company, lottery, start, end, N01, N02.
         string vsql = " PBGanaPale  ?,?,?,?,?,?";

         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 cmd2.Parameters.AddWithValue("?", N01);
                 cmd2.Parameters.AddWithValue("?", N02);
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 if (q2 >0)
                    {
                        // Values go through ToString and double.Parse under the current culture. A
                        // DBNull column becomes empty text, which fails to parse. If column 1
                        // fails after column 0 succeeded, ii_cantidad keeps its new value and
                        // ii_valor keeps the caller's.
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }
        /// <summary>
        /// "td" (exact, case-sensitive) runs PBGanaTriDir; any other value, null included, runs
        /// PBGanaTri. Both get the same seven arguments: company, lottery, start, end, N01, N02,
        /// N03.
        /// </summary>
        public void busca_ganaron_tripleta_pp(string ii_tipo_combinacion, string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, int N01, int N02, int N03, ref double ii_cantidad, ref double ii_valor)
        {
        // dado los numero verifica cuanto ganaron tripleta
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
         long q2;
         string vsql="";
         if (ii_tipo_combinacion != "td")
            {
             vsql = " PBGanaTri  ?,?,?,?,?,?,?";
            }
         else
            {
             vsql = " PBGanaTriDir  ?,?,?,?,?,?,?";
            }
         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 cmd2.Parameters.AddWithValue("?", N01);
                 cmd2.Parameters.AddWithValue("?", N02);
                 cmd2.Parameters.AddWithValue("?", N03);
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 // Outputs are written only when a row returns; otherwise they keep the caller's
                 // values.
                 if (q2 >0)
                    {
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }
        /// <summary>
        /// Adds to cant_Num and valor_Num the amounts of each returned row whose three numbers
        /// share exactly two with N01..N03, where the pair named by ii_tipo is among them. The
        /// outputs are accumulated, not reset, so the caller's starting values are part of the
        /// totals.
        /// </summary>
        public void busca_ganaron_tripleta_ss(string ii_tipo_combinacion, 
                                              string ii_tipo, 
                                              string ii_loteria, 
                                              string ii_fecha_ini, 
                                              string ii_fecha_fin, 
                                              int N01, int N02, int N03, 
                                              ref double cant_Num, 
                                              ref double valor_Num)
        {
        // estructura de respuesta cant_gana  valor_gana 

         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
         long q2;
         string vsql = "";

         // "td" selects PBGanaTD_ss here and the _9011m number columns in the loop; anything else
         // selects PBGanaTri_ss and the _9011h columns. The two choices rest on the same test,
         // since each result set is read by its own column names.
         if (ii_tipo_combinacion != "td")
            {
              vsql = " PBGanaTri_ss  ?,?,?,?";
            } else 
            {
             vsql = " PBGanaTD_ss  ?,?,?,?";
            }
         
         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 // Only four arguments reach the procedure. The numbers are not sent; matching
                 // against them happens row by row in memory below.
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 if (q2 >0)
                    {
                        // comparar aqui si acierta
                        int Pgana=0;
                        int Pnum;
                        int Vy, Vz;
                        // Every row is checked. If a row's numbers fail int.Parse, the catch ends
                        // the loop, and amounts added from earlier rows stay in the outputs.
                        for (int fila = 0 ; fila  < q2 ; fila ++)
                            {
                            if (ii_tipo_combinacion != "td")                                
                                {
                                Pnum = int.Parse(mtable.Rows[fila]["numero_01_9011h"].ToString());
                                Vy = int.Parse(mtable.Rows[fila]["numero_02_9011h"].ToString());
                                Vz = int.Parse(mtable.Rows[fila]["numero_03_9011h"].ToString());
                                } else
                                {
                                Pnum = int.Parse(mtable.Rows[fila]["numero_01_9011m"].ToString());
                                Vy   = int.Parse(mtable.Rows[fila]["numero_02_9011m"].ToString());
                                Vz = int.Parse(mtable.Rows[fila]["numero_03_9011m"].ToString());
                                }
                            // Counts how many of N01..N03 appear among the row's numbers, using
                            // each row number at most once. Only a count of exactly 2 goes on, so
                            // a row matching all three adds nothing.
                            Pgana = esta_numero_ganador( N01, N02, N03,  Pnum,  Vy,  Vz);
                            if (Pgana == 2)
                                {// si gana lleno los valores de retorno
                                // ii_tipo names the pair of caller numbers that must both be in
                                // the row: "12" is N01 and N02, "13" N01 and N03, "23" N02 and
                                // N03; any other value adds nothing. Example: N = (3,7,9), row
                                // (3,7,5), "12": the count is 2 and (3,7) matches, so both amounts
                                // are added. With "13", the pair (3,9) matches once and nothing is
                                // added.
                                switch (ii_tipo)
                                    {
                                    case "12":
                                        if (esta_dos_ganador (N01, N02,  Pnum,  Vy,  Vz))
                                            {
                                            // All three cases add valor_9011h to cant_Num and
                                            // valor_ganado_9025 to valor_Num, parsed as double
                                            // through text.
                                            cant_Num =cant_Num + double.Parse(mtable.Rows[fila]["valor_9011h"].ToString());
                                            valor_Num =valor_Num + double.Parse(mtable.Rows[fila]["valor_ganado_9025"].ToString());
                                            }
                                        break;
                                    case "13":
                                        if (esta_dos_ganador (N01, N03,  Pnum,  Vy,  Vz))
                                            {
                                            cant_Num =cant_Num + double.Parse(mtable.Rows[fila]["valor_9011h"].ToString());
                                            valor_Num =valor_Num + double.Parse(mtable.Rows[fila]["valor_ganado_9025"].ToString());
                                            }
                                        break;
                                    case "23":
                                        if (esta_dos_ganador (N02, N03,  Pnum,  Vy,  Vz))
                                            {
                                            cant_Num =cant_Num + double.Parse(mtable.Rows[fila]["valor_9011h"].ToString());
                                            valor_Num =valor_Num + double.Parse(mtable.Rows[fila]["valor_ganado_9025"].ToString());
                                            }
                                        break;
                                    default:
                                        break;
                                    }
                                }
                            } 
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }
        /// <summary>
        /// Counts matches between two triples, letting each ap entry be matched at most once: a
        /// matched entry is overwritten with -1 and skipped afterwards. The result is 0 to 3.
        /// Example: P = (5,5,7), N = (5,7,9): the first 5 takes ap[0], the second 5 finds no free
        /// 5, 7 takes ap[1], so the result is 2. Because -1 marks a used slot, an N value of -1 is
        /// never matched.
        /// </summary>
        public int esta_numero_ganador (int P01, int P02, int P03,int N01, int N02 , int N03) 
            {
            int gana = 0;

            int [] ng = new int[3];
            int [] ap = new int[3];

            ng[0] = P01;
            ng[1] = P02;
            ng[2] = P03;
            ap[0] = N01;
            ap[1] = N02;
            ap[2] = N03;


            for (int fila=0 ; fila < 3 ; fila ++)
                {
                for (int c=0 ; c < 3 ; c ++)
                    {
                    if (ap[c] != -1) 
                        {
                        if (ng[fila] == ap[c])
                            {
                            ap[c] = -1;
                            gana ++ ;
                            // Stopping at the first free match keeps one P value from consuming
                            // more than one slot.
                            break;
                            }
                        }

                    }
                }




            return gana;
            }
        /// <summary>
        /// True only when P01 and P02 match two different entries of the triple, under the same
        /// consume-on-match rule as esta_numero_ganador. Example: (4,4) against (4,8,9): the first
        /// 4 takes the slot, the second finds none, gana is 1, so false. Against (4,4,9) the result
        /// is true.
        /// </summary>
        public bool esta_dos_ganador (int P01, int P02, int N01, int N02 , int N03) 
            {
            int gana = 0;
            
            int [] ng = new int[2];
            int [] ap = new int[3];
            
            ng[0] = P01;
            ng[1] = P02;

            ap[0] = N01;
            ap[1] = N02;
            ap[2] = N03;


            for (int fila=0 ; fila < 2 ; fila ++)
                {
                for (int c=0 ; c < 3 ; c ++)
                    {
                    if (ap[c] != -1) 
                        {
                        if (ng[fila] == ap[c])
                            {
                            ap[c] = -1;
                            gana ++ ;
                            break;
                            }
                        }
                    }
                }
            if (gana == 2) 
                {
                return true;
                } else
                return false;
            }
        /// <summary>
        /// "p3d" runs PBGanaP3D; any other value runs PBGanaP3C. The seven arguments are company,
        /// lottery, start, end, N01, N02, N03. Here the mode comes last in the signature, while the
        /// tripleta methods take it first.
        /// </summary>
        public void busca_ganaron_p3c_p3d(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, int N01, int N02, int N03, ref double ii_cantidad, ref double ii_valor, string ii_tipo_combinacion)
        {
        // dado los numero verifica cuanto ganaron pick 3
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
 
         long q2;
         string vsql = "" ;

         if (ii_tipo_combinacion != "p3d")
            {
             vsql = " PBGanaP3C  ?,?,?,?,?,?,?";

            } else
            {
             vsql = " PBGanaP3D  ?,?,?,?,?,?,?";

            }
         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 cmd2.Parameters.AddWithValue("?", N01);
                 cmd2.Parameters.AddWithValue("?", N02);
                 cmd2.Parameters.AddWithValue("?", N03);
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 // Outputs are written only from a returned row; errors and empty results leave
                 // them as passed in.
                 if (q2 >0)
                    {
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }
          /// <summary>
          /// Totals the pick-4 wins. "p4d" selects the direct procedure; any other value selects
          /// the combined one. Eight positional parameters are bound, matching the eight
          /// placeholders.
          /// </summary>
          public void busca_ganaron_p4c_p4d(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, int N01, int N02, int N03, int N04, ref double ii_cantidad, ref double ii_valor, string ii_tipo_combinacion)
        {
        // dado los numero verifica cuanto ganaron pick 4
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
 
         long q2;
         string vsql = "" ;

         // Exact, case-sensitive comparison, so "P4D" or null falls into the PBGanap4c branch.
         if (ii_tipo_combinacion != "p4d")
            {
             vsql = " PBGanap4c  ?,?,?,?,?,?,?,?";

            } else
            {
             vsql = " PBGanaP4d  ?,?,?,?,?,?,?,?";

            }
         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 cmd2.Parameters.AddWithValue("?", N01);
                 cmd2.Parameters.AddWithValue("?", N02);
                 cmd2.Parameters.AddWithValue("?", N03);
                 cmd2.Parameters.AddWithValue("?", N04);
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 // Column 0 of the first row is the count and column 1 the amount, parsed through
                 // text as in the other lookups.
                 if (q2 >0)
                    {
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }
        /// <summary>
        /// Takes no numbers: the procedure gets only company, lottery and the two date strings. The
        /// first row's two columns go to the outputs, which stay untouched if nothing comes back or
        /// anything throws.
        /// </summary>
        public void busca_ganaron_cd(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, ref double ii_cantidad, ref double ii_valor)
        {
        // dado los numero verifica cuanto ganaron combinado directo
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
 
         long q2;
         string vsql = " PBGanaCombDir  ?,?,?,?";

         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 if (q2 >0)
                    {
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }

        /// <summary>
        /// Same four-argument shape and output handling as busca_ganaron_cd; only the procedure
        /// called differs.
        /// </summary>
        public void busca_ganaron_combinacion(string ii_loteria, string ii_fecha_ini, string ii_fecha_fin, ref double ii_cantidad, ref double ii_valor)
        {
        // dado los numero verifica cuanto ganaron combinacion
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));
         
 
         long q2;
         string vsql = " PBGanaComb  ?,?,?,?";

         try
         {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
             {
                 conn2.Open();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.CommandText = vsql;
                 cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_loteria ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                 cmd2.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                 OleDbDataAdapter da2 = new OleDbDataAdapter();
                 da2.SelectCommand = cmd2;
                 da2.Fill(mtable);
                 q2 = mtable.Rows.Count;
                 if (q2 >0)
                    {
                        ii_cantidad = double.Parse(mtable.Rows[0][0].ToString());
                        ii_valor = double.Parse(mtable.Rows[0][1].ToString());                                             
                    }
                    return;
               }
         }
         catch (Exception)
         {
             return;

         }

        }

    /// <summary>
    /// Runs caller-supplied SQL text unchanged, inside a transaction on a new connection. Returns
    /// true after a commit. Returns false when opening, starting the transaction, executing or
    /// committing throws, with a rollback attempt in the last two cases. The affected-row count is
    /// not checked, so a statement that changes no rows still returns true.
    /// </summary>
    public Boolean Insert_reg_r001_Esp(string ii_MySql)
            {
            string columna;
            Boolean q2;
            bool ok = false;
            bool commit = false;
            long  MyReg;
            string MySql;

            DateTime ahora = DateTime.Now;
            string MyFecha ="";
            MyFecha = ahora.ToString("yyyy/MM/dd HH:mm:ss");

            try
                {
                using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                    {
                    try
                        {

                        conn2.Open();
                        OleDbTransaction myTrans = conn2.BeginTransaction();
                        OleDbCommand cmd2 = conn2.CreateCommand();
                        cmd2.Transaction = myTrans;

                    MySql = ii_MySql;

                    MyReg = 0;
                    ok = false;
                    cmd2.CommandText = MySql;
                    try
                        {
                        MyReg = cmd2.ExecuteNonQuery();
                        // Commit sits inside the same try as the execute, so a commit failure also
                        // leads to the rollback attempt and false.
                        myTrans.Commit();
                        ok=true;
                        return true;
                        }
                    catch (Exception)
                        {
                        try
                            {
                            // A failing rollback is ignored, so the method still returns false
                            // instead of throwing.
                            myTrans.Rollback();
                            }
                        catch (Exception)
                            {
                            }
                        return false;
                        }

                    }
                   catch (Exception)
                        {
                       return false;
                        }

                    }
            
                }

            catch (Exception)
                {
                return false;

                }


            }
    /// <summary>
    /// Builds the call as literal text rather than with placeholders. Station and sequence values
    /// have single quotes doubled, nulls become empty, and both dates are quoted in yyyy/MM/dd
    /// HH:mm:ss form. The finished text goes to Ejecuta_CMD_SQL, and its result is returned as is.
    /// </summary>
    public decimal lee_total_comi_rifero(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Sec)
         {
         string mysql = " LComiRifero" +

             " '" + MyCompania + "'" +
             ",'" + (ii_Estacion ?? "").Replace("'", "''") + "'" +
             ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss")  + "'" +
             ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss")  + "'" +
             ",'" + (ii_Sec ?? "").Replace("'", "''") + "'";

             var q = Ejecuta_CMD_SQL (mysql);
            return q;
         }
      /// <summary>
      /// Returns true when L9219_E yields at least one row for the company, station and date range,
      /// and false for no rows or any exception. Dates are sent as text in yyyy-MM-dd HH:mm:ss
      /// form, with dashes, unlike the slash form used by the literal-text methods.
      /// </summary>
      public Boolean Tiene_Clave_Local(string ii_estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin)
            {
        // verifica si estacion tiene clave local
        DataTable mtable;
        mtable = new DataTable(Lee_DTName("DT01"));
        long q2;
        string vsql = " L9219_E  ?,?,?,?";
        try
            {
            using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                {
                conn2.Open();
                OleDbCommand cmd2 = conn2.CreateCommand();
                cmd2.CommandText = vsql;
                cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                cmd2.Parameters.AddWithValue("?", ii_estacion ?? "");
                cmd2.Parameters.AddWithValue("?", ii_fecha_ini.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd2.Parameters.AddWithValue("?", ii_fecha_fin.ToString("yyyy-MM-dd HH:mm:ss"));

                OleDbDataAdapter da2 = new OleDbDataAdapter();
                da2.SelectCommand = cmd2;
                da2.Fill(mtable);
                q2 = mtable.Rows.Count;
                if (q2 <=0) return false;


                return true;
                 }
                     }
        catch (Exception)
            {
            }
            return false;    
            }
    /// <summary>
    /// Same literal-text construction as lee_total_comi_rifero, calling LReg9017 with ii_Tipo as
    /// the fifth quoted argument.
    /// </summary>
    public decimal lee_total_ticket_pagado_deposi(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Tipo)
        {
            // pagado a deposito ...
         string mysql = " LReg9017" +

             " '" + MyCompania + "'" +
             ",'" + (ii_Estacion ?? "").Replace("'", "''") + "'" +
             ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss")  + "'" +
             ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss")  + "'" +
             ",'"  + (ii_Tipo ?? "").Replace("'", "''") + "'";

        var q = Ejecuta_CMD_SQL (mysql);
        return q;
        }
    public int lee_dia_vence_ticket_de_Estacion (string ii_estacion)
        {
            // dado la estacion devuelve los dias de vencimiento del ticket


            // forma el sql
            DataTable Mtable;
            Mtable = new DataTable(Lee_DTName("DT01"));

            long q;
            // The finished text is " LBancaDEst  ?,?", two placeholders for company and station.
            string sql = " LBancaDEst ";
            sql = sql + " ?";
            sql = sql + ",?";
            try
            {
                using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                {
                    conn2.Open();
                    OleDbCommand cmd2 = conn2.CreateCommand();
                    cmd2.CommandText = sql;
                    cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd2.Parameters.AddWithValue("?", ii_estacion ?? "");
                    OleDbDataAdapter da2 = new OleDbDataAdapter();
                    da2.SelectCommand = cmd2;
                    da2.Fill(Mtable);
                    q = Mtable.Rows.Count;
                    if (q <= 0) return 0;
                    // Returns 0 when no row comes back, when dia_vence_ticket_9003 does not parse
                    // as int (empty or DBNull included), or on any other error. So 0 also stands
                    // for failure.
                    return int.Parse(Mtable.Rows[0]["dia_vence_ticket_9003"].ToString());
                }
            }
             catch (Exception)
                    {
                    }

            return 0;
        }
    public decimal lee_ticket_ADepositar( string ii_estacion, string fecha, int Numero_Dias)
        {
            // dado los dias para depositar y la fecha actual devuelve el total a depositar
            string fechax = suma_dia_a_fecha( fecha, -Numero_Dias, "f");
            // Moves fecha back by Numero_Dias days, then reparses and formats as yyyy/MM/dd with
            // 00:00:00 appended, dropping the time part. Example: Numero_Dias 3 and a fecha at
            // 15:40 give the date three days earlier at midnight. These steps run before the try,
            // so a fecha DateTime.Parse rejects throws to the caller. An AddDays overflow makes
            // suma_dia_a_fecha return empty text, which this Parse also rejects.
            string fechax1 = DateTime.Parse(fechax).ToString("yyyy/MM/dd");
            fechax = fechax1 + " 00:00:00";

            

            DataTable Mtable;
            Mtable = new DataTable(Lee_DTName("DT01"));

            long q;
            string sql = " LTotalADepositar ";
            sql = sql + " ?";
            sql = sql + ",?";
            sql = sql + ",?";
            // The fourth procedure argument is the fixed literal 'A' in the text, so only three
            // values are bound: company, station, cutoff.
            sql = sql + ",'A'";
            try
            {
                using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                {
                    conn2.Open();
                    OleDbCommand cmd2 = conn2.CreateCommand();
                    cmd2.CommandText = sql;
                    cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd2.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd2.Parameters.AddWithValue("?", fechax);
                    OleDbDataAdapter da2 = new OleDbDataAdapter();
                    da2.SelectCommand = cmd2;
                    da2.Fill(Mtable);
                    q = Mtable.Rows.Count;
                    if (q <= 0) return 0;
                    // Valor_Gana from the first row goes through decimal.Parse. No row, an
                    // unparsable value or any query error gives 0.
                    return decimal.Parse (Mtable.Rows[0]["Valor_Gana"].ToString());
                }
            }
             catch (Exception)
                    {
                    }

            return 0;
        }

    // manejo de fecha en tabla ---------------------------
    public string suma_dia_a_fecha(string s_fecha, int mas_dias, string tipo)
        {
            // The parse sits outside the try, so text DateTime.Parse rejects throws to the caller.
            // Only failures inside the try, such as AddDays leaving the DateTime range, yield
            // empty text. Parsing and ToString both follow the current culture.
            DateTime MyFecha = DateTime.Parse(s_fecha);
            try
            {
                MyFecha = MyFecha.AddDays(mas_dias);
                if (tipo == "f") return string.Format(MyFecha.ToString(), "dd/MM/yyyy");
                else return string.Format(MyFecha.ToString(), "dd/MM/yyyy HH:mm:ss");
            }
            catch (Exception)
            {
                return "";
            }

        }

      /// <summary>
      /// Runs I9007e when ii_mode is "a" and U9007e for any other mode, in a transaction. Returns
      /// empty text on success. When opening the connection or executing fails, it returns the
      /// exception message passed through Lib_BELRELOR().Borra_Char_Esp. When anything else in the
      /// inner block throws, it returns a fixed message.
      /// </summary>
      public string Inserta_GBanca_GLot ( ty_Comision_9007e ii_EComision_9007e, string ii_usuario, string ii_mode)
          {
              bool ok = false;
              string columna ="";
              long MyReg;
              string MySql;
              string Sp = "I9007e";
              if (ii_mode == "a") 
                  {
                  Sp = "I9007e";
                  } else {
                  Sp = "U9007e";
                  }
              try
              {
                  using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                  {
                      conn2.Open();
                      OleDbTransaction myTrans = conn2.BeginTransaction();
                      OleDbCommand cmd2 = conn2.CreateCommand();
                      cmd2.Transaction = myTrans;

                      try
                      {
                          // The command mixes two styles: the four leading ? and the trailing ?
                          // are bound below, while every commission and percentage field is
                          // written into the text with ToString. The field order must match the
                          // procedure's parameter list exactly; inserting or moving a field shifts
                          // every value after it.
                          MySql =
                  "EXEC "
                   + Sp
                   + " ?"
                   + " ,?"
                   + " ,?"
                   + " ,?"
                   + " ," + ii_EComision_9007e.p_ventas_quiniela_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_pale_9007e.ToString ()
                   + ", " + ii_EComision_9007e.p_ventas_tripleta_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_td_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_p3c_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_p3d_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_p4c_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_p4d_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_combinado_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_pd_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_L04_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_L05_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_L06_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_L07_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_L08_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_s6_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_cc_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_jp_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_q_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_p_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_pd_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_t_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_td_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_b_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_s_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_bm_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_bc_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_ventas_bi_9007e.ToString()

                   + ", " + ii_EComision_9007e.p_rifero_quiniela_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_pale_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_tripleta_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_td_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_p3c_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_p3d_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_p4c_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_p4d_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_combinado_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_pd_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_L04_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_L05_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_L06_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_L07_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_L08_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_s6_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_cc_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_jp_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_q_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_p_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_pd_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_t_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_td_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_b_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_s_e_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_bm_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_bc_9007e.ToString()
                   + ", " + ii_EComision_9007e.p_rifero_bi_9007e.ToString()

                   + ", " + ii_EComision_9007e.porce_pago_9007e.ToString()
                   + ", " + ii_EComision_9007e.imp_comi_venta_9007e.ToString()
                   + ", " + ii_EComision_9007e.imp_comi_pago_9007e.ToString()
                   
                   + ",?" ;
                          


                          MyReg = 0;
                          ok = false;
                          cmd2.CommandText = MySql;
                          // Bound in placeholder order: company, banca group, lottery group and
                          // status, then the user for the final ?. Concatenating with "" turns a
                          // null into empty text.
                          cmd2.Parameters.AddWithValue("?", "" + MyCompania);
                          cmd2.Parameters.AddWithValue("?", "" + ii_EComision_9007e.grupo_banca_9007e);
                          cmd2.Parameters.AddWithValue("?", "" + ii_EComision_9007e.grupo_loteria_9007e);
                          cmd2.Parameters.AddWithValue("?", "" + ii_EComision_9007e.statu_9007e);
                          cmd2.Parameters.AddWithValue("?", "" + ii_usuario);
                          try
                          {
                              // An execute failure returns its message after a rollback; a failing
                              // rollback is ignored.
                              MyReg = cmd2.ExecuteNonQuery();
                          }
                          catch (Exception saux)
                          {
                              try
                              {
                                  myTrans.Rollback();
                              }
                              catch (Exception)
                              {
                              }
                              columna = new Lib_BELRELOR().Borra_Char_Esp(saux.Message);
                              return columna;
                          }
                          // If Commit throws, the catch below rolls back, and execution falls past
                          // the using block to the fixed-message return.
                          myTrans.Commit();
                          return "";
                      }
                      catch (Exception)
                      {
                          try
                          {
                              myTrans.Rollback();
                          }
                          catch (Exception)
                          {
                          }

                      }
                  }

              }

              catch (Exception saux)
              {
                  columna = new Lib_BELRELOR().Borra_Char_Esp(saux.Message);
                  return columna;
              }
              // Reached only when something in the inner try other than ExecuteNonQuery threw,
              // such as reading a field of a null ii_EComision_9007e or committing.
              columna = "@01#MSG#No Actualizo La Conf. Grupo Banca/Grupo Loteria%";
              return columna;

          }
      /// <summary>
      /// Same transaction and return pattern as Inserta_GBanca_GLot, running I9000xa for mode "a"
      /// and U9000xa otherwise. Start and end dates go into the text as quoted yyyy/MM/dd values,
      /// and the per-ticket minimum and maximum as ToString literals. Only company, group and user
      /// are bound.
      /// </summary>
      public String Inserta_GCNumero ( ty_9000xa ii_E9000xa, string ii_usuario, string ii_mode) 
      {
         bool ok = false;
         string columna ="";
         long MyReg;
         string MySql;
         string Sp = "I9000xa";
         if (ii_mode == "a") 
            {
            Sp = "I9000xa";
            } else {
            Sp = "U9000xa";
            }
         try
             {
             using (OleDbConnection conn2 = new OleDbConnection(MyConnectionString_01))
                 {
                 conn2.Open();
                 OleDbTransaction myTrans = conn2.BeginTransaction();
                 OleDbCommand cmd2 = conn2.CreateCommand();
                 cmd2.Transaction = myTrans;

                 try
                     {
                     MySql =
             "EXEC "
              + Sp
              + " ?"
              + " ,?"
              + " ,'" + ii_E9000xa.fecha_ini_9000xa.ToString("yyyy/MM/dd") + "'"
              + " ,'" + ii_E9000xa.fecha_fin_9000xa.ToString("yyyy/MM/dd") + "'"
              + " ," + ii_E9000xa.minimo_x_ticket_9000xa.ToString()
              + ", " + ii_E9000xa.maximo_x_ticket_9000xa.ToString()

              + ",?" ;
                     
                     
                     
                     
                     MyReg = 0;
                     ok = false;
                     cmd2.CommandText = MySql;
                     // Three values for the three ?: company and group for the first two, and the
                     // user for the last, after the literals.
                     cmd2.Parameters.AddWithValue("?", "" + MyCompania);
                     cmd2.Parameters.AddWithValue("?", "" + ii_E9000xa.grupo_c_numero_9000xa);
                     cmd2.Parameters.AddWithValue("?", "" + ii_usuario);
                     try
                         {
                         MyReg = cmd2.ExecuteNonQuery();
                         }
                     catch (Exception saux)
                         {
                         try
                             {
                             myTrans.Rollback();
                             }
                         catch (Exception)
                             {
                             }
                         columna = new Lib_BELRELOR().Borra_Char_Esp(saux.Message);
                         return columna;
                         }
                     // Empty text is returned only after a commit. A commit failure ends at the
                     // fixed message below instead.
                     myTrans.Commit();
                     return "";
                     }
                 catch (Exception)
                     {
                     try
                         {
                         myTrans.Rollback();
                         }
                     catch (Exception)
                         {
                         }

                     }
                 }

             }

         catch (Exception saux)
             {
             columna = new Lib_BELRELOR().Borra_Char_Esp(saux.Message);
             return columna;
             }
         columna = "@01#MSG#No Actualizo El Valor Min y Max Jugada x Lot%";
         return columna;

      }

      /// <summary>
      /// Loads the reg0005 row for the company and sequence code into a new ty_E0005. Returns null
      /// when no row matches, when a listed column is missing, when numero_0005 does not parse, or
      /// on any other error. A partly filled object is never returned.
      /// </summary>
      public ty_E0005 Lee_Secuencia( string ii_Secuencia )
         {
         ty_E0005 retorno= new ty_E0005();
         String mysql = "";
         DataTable mtable;
         mtable = new DataTable(Lee_DTName("DT01"));

         try
            {
            using (System.Data.OleDb.OleDbConnection conn2 = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
               {
               conn2.Open();
               mysql = " select *  from reg0005  where compania_0005 = ? and  secuencia_0005 = ?";
               System.Data.OleDb.OleDbCommand cmd2 = conn2.CreateCommand();
               cmd2.CommandText = mysql;
               cmd2.Parameters.AddWithValue("?", MyCompania ?? "");
               cmd2.Parameters.AddWithValue("?", ii_Secuencia ?? "");
               System.Data.OleDb.OleDbDataAdapter da2 = new System.Data.OleDb.OleDbDataAdapter();
               da2.SelectCommand = cmd2;
               da2.Fill(mtable);
               long q2 = mtable.Rows.Count;
               if (q2 <= 0)
                  {
                  return null;
                  }
               // Every text field is upper-cased and trimmed, so callers comparing these values
               // need upper-case, trimmed constants. DBNull columns become empty text.
               retorno.secuencia_0005 = mtable.Rows[0]["secuencia_0005"].ToString().ToUpper().Trim();
               retorno.descr_0005 = mtable.Rows[0]["descr_0005"].ToString().ToUpper().Trim();
               retorno.tipo_0005 = mtable.Rows[0]["tipo_0005"].ToString().ToUpper().Trim();
               retorno.para_uso_de_0005 = mtable.Rows[0]["para_uso_de_0005"].ToString().ToUpper().Trim();
               retorno.modulo_0005 = mtable.Rows[0]["modulo_0005"].ToString().ToUpper().Trim();
               retorno.grupo_0005 = mtable.Rows[0]["grupo_0005"].ToString().ToUpper().Trim();
               retorno.tipo_doc_0005 = mtable.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();
               retorno.almacen_0005 = mtable.Rows[0]["almacen_0005"].ToString().ToUpper().Trim();
               retorno.t_precio_0005 = mtable.Rows[0]["t_precio_0005"].ToString().ToUpper().Trim();
               retorno.activo_0005 = mtable.Rows[0]["activo_0005"].ToString().ToUpper().Trim();
               retorno.apli_impuesto_0005 = mtable.Rows[0]["apli_impuesto_0005"].ToString().ToUpper().Trim();
               retorno.deta_impuesto_0005 = mtable.Rows[0]["deta_impuesto_0005"].ToString().ToUpper().Trim();
               retorno.fijo_0005 = mtable.Rows[0]["fijo_0005"].ToString().ToUpper().Trim();
               retorno.contado_0005 = mtable.Rows[0]["contado_0005"].ToString().ToUpper().Trim();
               retorno.encadena_0005 = mtable.Rows[0]["encadena_0005"].ToString().ToUpper().Trim();
               retorno.traspaso_0005 = mtable.Rows[0]["traspaso_0005"].ToString().ToUpper().Trim();
               retorno.cheque_pieza_0005 = mtable.Rows[0]["cheque_pieza_0005"].ToString().ToUpper().Trim();
               retorno.cheque_sec_0005 = mtable.Rows[0]["cheque_sec_0005"].ToString().ToUpper().Trim();
               retorno.obligatorio_0005 = mtable.Rows[0]["obligatorio_0005"].ToString().ToUpper().Trim();
               // numero_0005 is the only numeric field. decimal.Parse follows the current culture,
               // and an empty or null value throws into the catch, giving null.
               retorno.numero_0005 = decimal.Parse(mtable.Rows[0]["numero_0005"].ToString().Trim());
               return retorno;
               }
            }
         catch (Exception)
            {
            }

         return null;
         }

      }
   }
