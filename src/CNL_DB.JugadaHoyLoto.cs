/*
 * Adds up an amount and a count for one kind of play, filtered by station, lottery, group and a
 * date range, by calling a database procedure through OleDb. Each public lee_ method follows the
 * same steps. It picks a procedure name, using the _W9 form for banca codes 6, 11, 13 and 15 when
 * the 900 flag is set. It binds the same six values through Pon_Param_JugadaHoy, fills a
 * DataTable, and adds column 0 of every row to tt_valor and column 1 to tt_cant. All methods share
 * MyConnectionString_01, MyCompania and MyFDec from the rest of the partial class. Results go out
 * through ref arguments that are added to, not reset, and any exception ends in false.
 */
using System;
using Npgsql;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace TELVADEX
{
public partial class CNL_DB
{
  private static void Pon_Param_JugadaHoy(OleDbCommand ii_cmd,
                                          string ii_estacion,
                                          string ii_Loteria,
                                          string ii_grupo,
                                          string ii_fecha_ini,
                                          string ii_fecha_fin
                                         )
  {
   // The company comes from class state, not from the caller. A null in any of the six values is
   // sent as an empty string, so AddWithValue is never given null.
   ii_cmd.Parameters.AddWithValue("@p1", MyCompania   ?? "");
   ii_cmd.Parameters.AddWithValue("@p2", ii_estacion  ?? "");
   ii_cmd.Parameters.AddWithValue("@p3", ii_Loteria   ?? "");
   // The two dates are bound before the group even though callers pass the group first. The
   // procedure therefore receives company, station, lottery, start date, end date and group, in
   // that order.
   ii_cmd.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
   ii_cmd.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
   ii_cmd.Parameters.AddWithValue("@p6", ii_grupo     ?? "");
  }
//===================================================  
  public bool lee_comb_directa_jugada_hoy_Res(string ii_estacion,
                                              string ii_Loteria,
                                              string ii_grupo,
                                              string ii_fecha_ini,
                                              string ii_fecha_fin,
                                              bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                          ref decimal tt_cant,
                                          ref decimal tt_valor,
                                          int ii_MyGBanca
                                              )
  {
   // Returns true only when the procedure ran and gave back at least one row. b_r is never set to
   // true: the success path returns true directly, so falling through to the end, either from an
   // empty result or from a caught exception, always returns false.
   bool b_r = false;
   // One scratch value holds each cell in turn. The int read from column 1 widens to decimal when
   // it is stored here.
   decimal tt_j01 = 0;
   string ls_query = "";
   // Only banca codes 6, 11, 13 and 15 read ii_Work_Con_900. Every other code, including 0 and
   // negative values, gets the plain procedure whatever the flag says.
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // With the flag set, the _W9 procedure gets a seventh argument. MyFDec is appended to
           // the text in its string form rather than bound as a parameter; for example, if MyFDec
           // printed as 2, the text would end in ?,?,?,?,?,?,2.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LCombDireJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LCombDireJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LCombDireJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //--------------------------------------------------------

   // The table's name comes from Lee_DTName. The table is filled once below and only read
   // afterwards.
   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));
                                                      
  // The outer try catches what the inner one cannot reach, such as an exception while constructing
  // or disposing the connection. Both catches swallow the exception and let the method fall
  // through to return false.
  try
  {
// The using block closes and disposes the connection on every way out, including the early return
// of false and the return of true inside it.
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      // The command keeps its default CommandType, so the provider receives exactly the text that
      // starts with the procedure name and its ? markers.
      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      // Parameters must be in place before Fill, because Fill is what executes the command.
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      // The connection is already open, so Fill runs the command on it and leaves it open; the
      // using block closes it afterwards.
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // With no rows, the method returns false and leaves tt_cant and tt_valor exactly as the
      // caller passed them.
      if (rows <= 0) return b_r;

      // Totals are added on top of the ref values the caller passes in. A caller wanting a fresh
      // sum must pass zeros; passing earlier results instead combines several calls into one
      // total. Example: start from 0 and 0, with rows (150.00, 3) and (DBNull, 2); tt_valor ends
      // at 150.00 and tt_cant at 5.
      for (int i = 0; i < rows; i++)
      {


          // Column 0 is the amount. A non-null cell must hold a boxed decimal, because an unboxing
          // cast from any other type throws InvalidCastException. The inner catch turns that into
          // false, with the amounts of earlier rows already added.
          tt_j01 = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j01 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j01;

          // Column 1 is the count and must hold a boxed int, for the same unboxing reason. A null
          // or DBNull cell counts as 0.
          tt_j01 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j01 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j01;
          
      }

          // Reached only after every row has been added to both totals.
          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    // Reached from either catch. It returns false, leaving the totals as they stood when the
    // exception occurred.
    return b_r;
      
  }  
//===================================================  
  public bool lee_combinado_jugada_hoy(string ii_estacion,
                                       string ii_Loteria,
                                       string ii_grupo,
                                       string ii_fecha_ini,
                                       string ii_fecha_fin,
                                       bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                           ref decimal tt_cant,
                                           ref decimal tt_valor,
                                           int ii_MyGBanca
                                       )
  {
   // Same flow as lee_comb_directa_jugada_hoy_Res, but calls LCombJugadaHoy or LCombJugadaHoy_W9.
   // Returns true only when at least one row was read and added; an empty result or any exception
   // gives false.
   bool b_r = false;
   decimal tt_j02 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // For codes 6, 11, 13 and 15 with the flag set, LCombJugadaHoy_W9 is chosen and MyFDec
           // is appended as its seventh argument. For all other codes the flag has no effect.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LCombJugadaHoy ?,?,?,?,?,?"; 
                        else
                        ls_query = " LCombJugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString(); 
                        break;
          default       :
                        ls_query = " LCombJugadaHoy ?,?,?,?,?,?"; 
                        break;
          }  //-------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));
                                                      
  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      // Uses the shared binder, so the six values reach the procedure in the order company,
      // station, lottery, start date, end date, group.
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result returns false before the loop, so the caller's totals are untouched.
      if (rows <= 0) return b_r;

      // Each row adds its column 0 amount to tt_valor and its column 1 count to tt_cant, on top of
      // what the caller passed in. A cell of any other boxed type makes the cast throw, and the
      // method then returns false.
      for (int i = 0; i < rows; i++)
      {
          tt_j02 = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j02 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j02;

          tt_j02 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j02 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j02;
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//===================================================  
  public bool lee_L04_jugada_hoy(string ii_estacion,
                                 string ii_Loteria,
                                 string ii_grupo,
                                 string ii_fecha_ini,
                                 string ii_fecha_fin,
                                 bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                     ref decimal tt_cant,
                                     ref decimal tt_valor,
                                     int ii_MyGBanca
                                 )
  {
   // Adds the rows returned by LL04JugadaHoy, or by LL04JugadaHoy_W9, into the caller's totals.
   // Returns true only after at least one row has been added.
   bool b_r = false;
   decimal tt_j02 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // Same banca and flag rule as above: the _W9 form and its MyFDec argument are used only
           // for codes 6, 11, 13 and 15 when ii_Work_Con_900 is true.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LL04JugadaHoy ?,?,?,?,?,?";
                        else
                        ls_query = " LL04JugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LL04JugadaHoy ?,?,?,?,?,?";
                        break;
          }  //-------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));
                                                      
  try
  {
// A new connection is opened for this one call and disposed when the using block ends.
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // Zero rows returns false and leaves both ref totals unchanged.
      if (rows <= 0) return b_r;

      for (int i = 0; i < rows; i++)
      {


          // A null or DBNull amount adds 0; any other amount must already be a boxed decimal.
          tt_j02 = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j02 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j02;

          // The count cell must be a boxed int, and it widens to decimal before it is added to
          // tt_cant.
          tt_j02 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j02 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j02; 
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//=============================================  
  public bool lee_L05_jugada_hoy(string ii_estacion,
                                 string ii_Loteria,
                                 string ii_grupo,
                                 string ii_fecha_ini,
                                 string ii_fecha_fin,
                                 bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                     ref decimal tt_cant,
                                     ref decimal tt_valor,
                                     int ii_MyGBanca
                                 )
  {
   // Adds the rows returned by LL05JugadaHoy, or by LL05JugadaHoy_W9, into tt_valor and tt_cant.
   // Returns true only when at least one row came back and no exception occurred.
   bool b_r = false;
   decimal tt_j02 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // Codes 6, 11, 13 and 15 with the flag set select the _W9 form with MyFDec appended;
           // all other codes use the plain form.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LL05JugadaHoy ?,?,?,?,?,?";
                        else
                        ls_query = " LL05JugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LL05JugadaHoy ?,?,?,?,?,?";
                        break;
          }  //-------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // No rows returns false before any total is touched.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // Resetting to 0.00M instead of 0 does not change the value of the sum. Decimal addition
          // keeps the larger scale, though, so when the amount cell is DBNull a running total of 5
          // becomes 5.00 when printed.
          tt_j02 = 0.00M;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j02 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j02;

          // The count column resets to a plain 0 and must hold a boxed int.
          tt_j02 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j02 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j02;

      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//===============================================  
  public bool lee_L06_jugada_hoy(string ii_estacion,
                                 string ii_Loteria,
                                 string ii_grupo,
                                 string ii_fecha_ini,
                                 string ii_fecha_fin,
                                 bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                     ref decimal tt_cant,
                                     ref decimal tt_valor,
                                     int ii_MyGBanca
                                 )
  {
   // Adds the rows returned by LL06JugadaHoy, or by LL06JugadaHoy_W9, into the caller's totals.
   // Returns true only after at least one row; false for an empty result or any exception.
   bool b_r = false;
   decimal tt_j06 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // The flag is read only for banca codes 6, 11, 13 and 15. There it switches to the _W9
           // form, which takes MyFDec as extra text.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LL06JugadaHoy ?,?,?,?,?,?";
                        else
                        ls_query = " LL06JugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LL06JugadaHoy ?,?,?,?,?,?";
                        break;
          }  //-------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result means false, with the totals unchanged.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // The 0.00M reset gives a DBNull amount a scale of two decimals when it is added.
          // Non-null amounts must be boxed decimals, or the cast throws and the method returns
          // false.
          tt_j06 = 0.00M;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j06 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j06;

          // A null count adds nothing. A non-null count must be a boxed int.
          tt_j06 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j06 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j06; 
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//===============================================  
  public bool lee_L07_jugada_hoy(string ii_estacion,
                                 string ii_Loteria,
                                 string ii_grupo,
                                 string ii_fecha_ini,
                                 string ii_fecha_fin,
                                 bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                     ref decimal tt_cant,
                                     ref decimal tt_valor,
                                     int ii_MyGBanca
                                 )
  {
   // Adds the rows returned by LL07JugadaHoy, or by LL07JugadaHoy_W9, into tt_valor and tt_cant.
   // The return value is true only when at least one row was added.
   bool b_r = false;
   decimal tt_j02 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // For codes 6, 11, 13 and 15 with the flag set, the _W9 form carries MyFDec as a
           // seventh argument written into the text.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LL07JugadaHoy ?,?,?,?,?,?";
                        else
                        ls_query = " LL07JugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LL07JugadaHoy ?,?,?,?,?,?";
                        break;
          }  //-------------   

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));
                                                      
  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // Zero rows returns false; the ref totals keep the values they came in with.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // The amount in column 0 is added to tt_valor, with DBNull treated as 0.00.
          tt_j02 = 0.00M;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j02 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j02;

          // The count in column 1 is added to tt_cant, with DBNull treated as 0.
          tt_j02 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j02 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j02;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//===============================================  
  public bool lee_L08_jugada_hoy(string ii_estacion,
                                 string ii_Loteria,
                                 string ii_grupo,
                                 string ii_fecha_ini,
                                 string ii_fecha_fin,
                                 bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                     ref decimal tt_cant,
                                     ref decimal tt_valor,
                                     int ii_MyGBanca
                                 )
  {
   // Adds the rows returned by LL08JugadaHoy, or by LL08JugadaHoy_W9, into the caller's totals.
   // Returns true only after at least one row; false for no rows or any exception.
   bool b_r = false;
   decimal tt_j08 = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // The _W9 procedure is used only when the banca code is 6, 11, 13 or 15 and
           // ii_Work_Con_900 is true.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LL08JugadaHoy ?,?,?,?,?,?";
                        else
                        ls_query = " LL08JugadaHoy_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LL08JugadaHoy ?,?,?,?,?,?";
                        break;
          }  //---------------                  

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));
                                                      
  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result returns false before the loop.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {

          // A DBNull amount adds 0.00M. Any other amount must be a boxed decimal.
          tt_j08 = 0.00M;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_j08 = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_j08;

          // A DBNull count adds 0. Any other count must be a boxed int.
          tt_j08 = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_j08 = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_j08; 
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }
//===============================================  
  public bool lee_jp_jugada_hoy_Res(string ii_estacion,
                                    string ii_Loteria,
                                    string ii_grupo,
                                    string ii_fecha_ini,
                                    string ii_fecha_fin,
                                    bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                        ref decimal tt_cant,
                                        ref decimal tt_valor,
                                        int ii_MyGBanca
                                   )
  {
   // Adds the rows returned by LJPJugadaHoyRes, or by LJPJugadaHoyRes_W9, into tt_valor and
   // tt_cant. Returns true only when at least one row was read.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // For codes 6, 11, 13 and 15 with the flag set, the _W9 form is called with MyFDec
           // appended as its seventh argument.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LJPJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LJPJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LJPJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //-------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // No rows returns false, leaving the totals as passed.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // Each amount is added to the caller's tt_valor, which is not reset at the start of the
          // method.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // Each count is added to the caller's tt_cant. A cell of the wrong boxed type throws,
          // and the method returns false.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }  
//===============================================  
  public bool lee_q_e_jugada_hoy_Res(string ii_estacion,
                                     string ii_Loteria,
                                     string ii_grupo,
                                     string ii_fecha_ini,
                                     string ii_fecha_fin,
                                     bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                         ref decimal tt_cant,
                                         ref decimal tt_valor,
                                         int ii_MyGBanca
                                    )
  {
   // Adds the rows returned by LQEJugadaHoyRes, or by LQEJugadaHoyRes_W9, into the caller's
   // totals. Returns true only after at least one row has been added.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // The flag matters only for banca codes 6, 11, 13 and 15, where it selects the _W9 form
           // with MyFDec as extra text.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LQEJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LQEJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LQEJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //------------               

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result gives false, with both totals unchanged.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // Column 0 must be a boxed decimal or DBNull; DBNull adds 0.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // Column 1 must be a boxed int or DBNull; DBNull adds 0.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }  
//===============================================  
  public bool lee_p_e_jugada_hoy_Res(string ii_estacion,
                                     string ii_Loteria,
                                     string ii_grupo,
                                     string ii_fecha_ini,
                                     string ii_fecha_fin,
                                     bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                         ref decimal tt_cant,
                                         ref decimal tt_valor,
                                         int ii_MyGBanca
                                    )
  {
   // Adds the rows returned by LPEJugadaHoyRes, or by LPEJugadaHoyRes_W9, into tt_valor and
   // tt_cant. Returns true only when at least one row came back without an exception.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // For codes 6, 11, 13 and 15 with the flag set, the _W9 form is used and MyFDec is
           // appended to the text.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LPEJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LPEJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LPEJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // Zero rows returns false before any total changes.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // Each amount is added on top of whatever tt_valor held on entry.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // Each count is added on top of whatever tt_cant held on entry.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }  
//==================================================
  public bool lee_pd_e_jugada_hoy_Res(string ii_estacion,
                                      string ii_Loteria,
                                      string ii_grupo,
                                      string ii_fecha_ini,
                                      string ii_fecha_fin,
                                      bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                          ref decimal tt_cant,
                                          ref decimal tt_valor,
                                          int ii_MyGBanca
                                     )
  {
   // Adds the rows returned by LPDEJugadaHoyRes, or by LPDEJugadaHoyRes_W9, into the caller's
   // totals. Returns true only after at least one row; false for no rows or any exception.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // The _W9 form, with MyFDec as a seventh argument, is chosen only for codes 6, 11, 13
           // and 15 when the flag is true.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LPDEJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LPDEJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LPDEJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //--------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result returns false, leaving the totals untouched.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // A DBNull amount adds 0; any other amount must be a boxed decimal, or the cast throws.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // A DBNull count adds 0; any other count must be a boxed int.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }  
//=================================================
  public bool lee_t_e_jugada_hoy_Res(string ii_estacion,
                                     string ii_Loteria,
                                     string ii_grupo,
                                     string ii_fecha_ini,
                                     string ii_fecha_fin,
                                     bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                         ref decimal tt_cant,
                                         ref decimal tt_valor,
                                         int ii_MyGBanca
                                    )
  {
   // Adds the rows returned by LTEJugadaHoyRes, or by LTEJugadaHoyRes_W9, into tt_valor and
   // tt_cant. Returns true only when at least one row was added.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // Codes 6, 11, 13 and 15 with the flag set use the _W9 form with MyFDec appended; all
           // other codes use the plain form.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LTEJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LTEJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LTEJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //------------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // No rows returns false before the loop.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // Column 0 is added to tt_valor, with DBNull counted as 0.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // Column 1 is added to tt_cant, with DBNull counted as 0.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }  
//==================================================  
  public bool lee_td_e_jugada_hoy_Res(string ii_estacion,
                                      string ii_Loteria,
                                      string ii_grupo,
                                      string ii_fecha_ini,
                                      string ii_fecha_fin,
                                      bool   ii_Work_Con_900, // Se aplica solo a zona caribe
                                          ref decimal tt_cant,
                                          ref decimal tt_valor,
                                          int ii_MyGBanca
                                    )
  {
   // Adds the rows returned by LTDEJugadaHoyRes, or by LTDEJugadaHoyRes_W9, into the caller's
   // totals. Returns true only after at least one row; false for an empty result or any exception.
   bool b_r = false;
   decimal tt_jpj = 0;
   string ls_query = "";
   switch (ii_MyGBanca) // Se aplica solo a zona caribe
          {
           case     6 :
           case    11 :
           case    13 :
           // For codes 6, 11, 13 and 15 with the flag set, the _W9 form is called and MyFDec is
           // written into the text as its seventh argument.
           case    15 : if(ii_Work_Con_900 == false) //---------$N para GENERAL o CALLE, $900 para LOTTOSYNC o MULTILOTTOSYNC
                        ls_query = " LTDEJugadaHoyRes ?,?,?,?,?,?";
                        else
                        ls_query = " LTDEJugadaHoyRes_W9 ?,?,?,?,?,?,"+MyFDec.ToString();
                        break;
          default       :
                        ls_query = " LTDEJugadaHoyRes ?,?,?,?,?,?";
                        break;
          }  //------                

   DataTable oDSet01 = new DataTable(Lee_DTName("DT01"));

  try
  {
using(System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
{
   
    try
    {
      MyConnection.Open();

      OleDbCommand cmd01 = MyConnection.CreateCommand();
      cmd01.CommandText = ls_query;
      Pon_Param_JugadaHoy(cmd01, ii_estacion, ii_Loteria, ii_grupo, ii_fecha_ini, ii_fecha_fin);
      OleDbDataAdapter da_01 =  new OleDbDataAdapter();
      da_01.SelectCommand = cmd01;
      da_01.Fill(oDSet01);

      long rows = oDSet01.Rows.Count;
      // An empty result returns false and leaves the ref totals unchanged.
      if (rows <= 0) return b_r;
      for (int i = 0; i < rows; i++)
      {


          // A DBNull amount adds 0; any other amount must be a boxed decimal.
          tt_jpj = 0;  if (oDSet01.Rows[i][0] != null && oDSet01.Rows[i][0] != DBNull.Value) { tt_jpj = (decimal)oDSet01.Rows[i][0]; }
          tt_valor = tt_valor + tt_jpj;

          // A DBNull count adds 0; any other count must be a boxed int. The sum goes on top of the
          // caller's tt_cant.
          tt_jpj = 0;  if (oDSet01.Rows[i][1] != null && oDSet01.Rows[i][1] != DBNull.Value) { tt_jpj = (int)oDSet01.Rows[i][1]; }
          tt_cant = tt_cant + tt_jpj;
          
      }

          return true;
      
      }
      catch (Exception){}     
}//------------------------------------------
   
    }
    catch (Exception){ }     

    return b_r;
      
  }


}
}
