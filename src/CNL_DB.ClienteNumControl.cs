/*
    Tipo de Clase: CNL - Codigo de Negocios en el Idioma Local
    Proposito: Armar las sentencias sql y buscar en la db
*/
using System.Data.OleDb;
using TELVADEX;
using System;
using System.Data;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        //================================================================
        // Manejo Llave 01
        public void Key_U9005(int ii_GBanca, string ii_Estacion)
        {
            // Regenerates the key column of reg9005 for the current company. It reads the matching
            // station codes, then computes a new code for each one with Genera_NewCodigo (station,
            // ii_GBanca, 12) and writes it back. A blank ii_Estacion selects every station of the
            // company; otherwise only that station is selected. Nothing is returned, and any
            // failure simply ends the method.
            string lc_comando      = "";
            DataTable lds_miembros = new DataTable(Lee_DTName("DT01"));
            try
            {
                // One connection serves both the select and every update. Fill has fully read the
                // station list into lds_miembros before the loop starts sending updates on the
                // same connection.
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                   
                    conexion.Open();

                    lc_comando = " select estacion_9005  from reg9005  where compania_9005 = ?";
                    // The station filter and its parameter are added under the same test, so the
                    // number of "?" placeholders always matches the number of parameters. OleDb
                    // binds them by position, not by name. With ii_Estacion = "  " both are
                    // skipped and all stations come back in station order.
                    if (ii_Estacion.ToString().Trim()!="") lc_comando = lc_comando + " and estacion_9005=?";
                    lc_comando = lc_comando + " order by estacion_9005 ";
                    
                    OleDbCommand cmd = conexion.CreateCommand();
                    cmd.CommandText = lc_comando;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    if (ii_Estacion.ToString().Trim() != "") cmd.Parameters.AddWithValue("@estacion", ii_Estacion.ToString().Trim());
                    
                    OleDbDataAdapter da = new OleDbDataAdapter();

                    da.SelectCommand = cmd;
                    da.Fill(lds_miembros);

                    // The method ends quietly when the company has no stations, or the requested
                    // station does not exist, so no update is attempted.
                    Int64 ll_RegisRecup = lds_miembros.Rows.Count; // los miembros son los registros guardados acá.                        
                    if (ll_RegisRecup <= 0) 
                    {                           
                        return;
                    }
                   
                    string lc_estacion = "";
                    string lc_key = "";
                    long ll_regis = 0;
                    Lib_BELRELOR lbr = new Lib_BELRELOR();

                    for (int i = 0; i < ll_RegisRecup; i++)
                    {
                        // Station codes are upper-cased and trimmed before use. Both the generated
                        // key and the WHERE value of the update therefore come from this
                        // normalized form.
                        lc_estacion = lds_miembros.Rows[i]["estacion_9005"].ToString().ToUpper().Trim();
                        lc_key = lbr.Genera_NewCodigo(lc_estacion, ii_GBanca, 12);

                        try
                        {
                            // The select's command object is reused here. Its parameters must be
                            // cleared first: otherwise the select's one or two parameters would
                            // sit ahead of the three new ones and shift the positional binding.
                            lc_comando = " update reg9005 set key_9005 = ? where compania_9005 = ? and  estacion_9005 = ?";
                            cmd.CommandText = lc_comando;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@key", lc_key ?? "");
                            cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("@estacion", lc_estacion);
                            // Each update runs on its own with no transaction. An exception for
                            // one station is caught right here and the loop goes on to the next
                            // one, so some stations can receive new keys while others keep their
                            // old ones.
                            ll_regis = cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                }
                
                //================================================================
            }
            catch
            {
                // Failures while opening the connection, running the select or generating a key
                // end the method without any signal to the caller.
                return;
            }
        }

        //================= ================================================
        public string Lee_PermisosXUsuario(string ii_Usuario, bool ii_Directo)
        {
            // Builds the permission list of one user as a single string from the rows returned by
            // LClaveDxU. With ii_Directo true, success is wrapped as "@00#LPU#...%" and failures
            // return the fixed "@01#LPU#...%" message. With ii_Directo false, success returns the
            // bare list and failures return "". An exception escaping the inner handlers returns
            // an "@01#IG#...%" message in both modes.
            string lc_comando = "";
            DataTable lds_Jugadas = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            // ii_Usuario is trimmed before any try block is entered, so a null argument throws to
            // the caller instead of producing an error string.
            ii_Usuario = ii_Usuario.ToString().Trim();
            string lc_comando01 = "@01#LPU#No Pudo Leer Los Permisos De Este Usuario%";
            string lc_retorna = "";
            string lc_acumula = "";

            // The middle procedure argument is a literal, so only two placeholders remain. The
            // company and user parameters added below bind to the first and third positions, in
            // that order.
            lc_comando = "exec LClaveDxU ?,'BNL',?";
            
            
            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {                        
                        conexion.Open();
                       
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@usuario", ii_Usuario);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(lds_Jugadas);

                        ll_RegisRecup = lds_Jugadas.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0)
                        {
                            // No rows and a failed query (next handler) give the same result, so
                            // the caller cannot tell an unknown user from a database error.
                            if (ii_Directo) return lc_comando01;
                            return "";
                        }
                        
                        //================================================================
                    }
                    catch 
                    {
                        if (ii_Directo) return lc_comando01;
                        return "";
                    }
                }
                //================================================================

                try
                {
                    // The array has one slot more than the row count because slot 0 holds a fixed
                    // leading token and slots 1..n hold one entry per row. The using block has
                    // already closed the connection, so from here on the code only reads the
                    // filled DataTable.
                    Int64 ll_RegisEntrega = ll_RegisRecup + 1;
                    string[] ls_Entrega;

                    string lc_sep = "";
                    bool lb_NumPrimero = false;

                    lb_NumPrimero = true;
                    ls_Entrega = new string[ll_RegisEntrega];
                    ls_Entrega[0] = "0107_9";
                    for (int ii = 0; ii < ll_RegisRecup; ii++)
                    {
                        // Each entry joins Tipo and Opcion with nothing between them, both
                        // upper-cased and trimmed. For example, Tipo "a " and Opcion "b" give
                        // "AB".
                        ls_Entrega[ii + 1] = lds_Jugadas.Rows[ii]["Tipo"].ToString().ToUpper().Trim() + lds_Jugadas.Rows[ii]["Opcion"].ToString().ToUpper().Trim();
                    }

                    lc_retorna = "";
                    // The "$" picked for index 0 is always overridden, because lb_NumPrimero is
                    // also true on that first pass and blanks the separator. The result is a plain
                    // "|"-joined list. With rows giving "AB" and "CD" the text grows "0107_9",
                    // then "0107_9|AB", then "0107_9|AB|CD".
                    for (int I = 0; I < ll_RegisEntrega; I++)
                    {
                        lc_sep = "|";
                        if (I == 0)
                        {
                            lc_sep = "$";
                        }
                        if (lb_NumPrimero == true)
                        {
                            lb_NumPrimero = false;
                            lc_sep = "";
                        }
                        
                        lc_retorna = lc_retorna + lc_sep + ls_Entrega[I];
                    }
                    

                    if (lc_retorna.Trim() == "")
                    {
                        if (ii_Directo) return lc_comando01;
                        return "";
                    }

                    lc_acumula = lc_retorna;
                    //=================== 
                    if (ii_Directo) lc_acumula = "@00#LPU#" + lc_acumula + "%";
                    return lc_acumula;
                    //===================

                }
                catch
                {
                }
                
                //=====================
                if (ii_Directo) return lc_comando01;
                return "";
                //=====================
            }
            catch (Exception sqlx)
            {
                // The exception text passes through Borra_Char_Esp and is trimmed before it is
                // placed between "@01#IG#" and "%". The reply keeps the same framing as the other
                // messages.
                Lib_BELRELOR lao = new Lib_BELRELOR();
                string Mensaje = sqlx.Message;
                Mensaje = lao.Borra_Char_Esp(Mensaje);
                Mensaje = "@01#IG#" + Mensaje.Trim() + "%";
                return Mensaje;
            }
        }

        public bool lee_CombinaJugada(string ii_Loteria, string ii_NJugada, ref string[] rr_Parame  )
        {
            // Looks up one combination play by lottery and play number through L9009a_A. When a
            // row is found and it is active, rr_Parame is filled with ten strings: the fixed tag
            // "9009a" followed by nine columns of the first row. The method returns true only in
            // that case; no row, an inactive row or any exception gives false.
            string lc_comando = "";
            DataTable lds_Jugadas = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            
            // Both keys are sent upper-cased and trimmed. They are processed before the try
            // blocks, so a null key throws to the caller rather than returning false.
            ii_Loteria = ii_Loteria.ToString().ToUpper().Trim();
            ii_NJugada = ii_NJugada.ToString().ToUpper().Trim();
            
            lc_comando = "exec L9009a_A ?,?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {                        
                        conexion.Open();
                       
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@loteria", ii_Loteria);
                        cmd.Parameters.AddWithValue("@njugada", ii_NJugada);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(lds_Jugadas);

                        ll_RegisRecup = lds_Jugadas.Rows.Count; // los miembros son los registros guardados acá.                        
                        // When no rows come back, rr_Parame is not touched and keeps whatever
                        // array the caller passed in.
                        if (ll_RegisRecup <= 0) return false;
                        //================================================================
                    }
                    catch
                    {
                        return false;
                    }
                }
                //================================================================

                try
                {
                    // rr_Parame is replaced before the active check. For an inactive row the
                    // caller therefore gets false together with a new array of ten nulls, not its
                    // original array.
                    rr_Parame = new string[10];
                    
                    string lc_activo = lds_Jugadas.Rows[0]["activo_9009a"].ToString().Trim();
                    // Only the exact value "X" (trimmed, case-sensitive) counts as active. A
                    // lower-case "x" or an empty value both return false.
                    if (lc_activo!="X")
                    {
                        return false;
                    }
                    
                    //================================================================

                    rr_Parame[0] = "9009a";
                    //====================================
                    rr_Parame[1] = lds_Jugadas.Rows[0]["loteria_9009a"].ToString().Trim();
                    // Only the first row is read, even if the procedure returns several. The slot
                    // positions are the interface, so reordering these assignments changes which
                    // value sits at each index of rr_Parame.
                    rr_Parame[2] = lds_Jugadas.Rows[0]["NJugada_9009a"].ToString().Trim();
                    rr_Parame[3] = lds_Jugadas.Rows[0]["Premio_9009a"].ToString().Trim();
                    rr_Parame[4] = lds_Jugadas.Rows[0]["NInicial_9009a"].ToString().Trim();
                    rr_Parame[5] = lds_Jugadas.Rows[0]["NFinal_9009a"].ToString().Trim();
                    rr_Parame[6] = lds_Jugadas.Rows[0]["tipo_CPI_9009a"].ToString().Trim();
                    rr_Parame[7] = lds_Jugadas.Rows[0]["apostado_9009a"].ToString().Trim();
                    rr_Parame[8] = lds_Jugadas.Rows[0]["ganado_9009a"].ToString().Trim();
                    rr_Parame[9] = lds_Jugadas.Rows[0]["query_especial_9009a"].ToString().Trim();
                    
                    return true;
                }
                catch
                {
                    return false;
                }


             }
             catch (Exception )
             {
                 return false;
                }
        }

        //================================================================


        public string lee_Combina_Jugada_x_LNJ(string ii_Data)
        {
            // Does the same lookup as lee_CombinaJugada, but takes both keys in one
            // "loteria|njugada" string and returns a framed reply instead of an array. Success
            // gives "@00#LCJ#" plus the ten values joined by "|" plus "%". Failure gives an
            // "@01#LCJ#...%" message stating the reason.
            string lc_comando = "";
            DataTable lds_Jugadas = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;

            string lc_comando01 = "@01#LCJ#No Pudo Leer Esta Combinacion%";

            // Exactly one "|" is required. "A|12" splits into two parts and goes on; "A12" (one
            // part) or "A|12|3" (three parts) returns the parameter error without touching the
            // database. The parts are trimmed but, unlike in lee_CombinaJugada, not upper-cased.
            string[] ComponenData = ii_Data.Split('|');
            if (ComponenData.Length != 2)
            {
                lc_comando01 = "@01#LCJ#Los Parametro De Salida No Estan Carrecto%";
                return lc_comando01;
            }
            string ii_Loteria = ComponenData[0].ToString().Trim();
            string ii_NJugada = ComponenData[1].ToString().Trim();

            string lc_acumula = "";
            string lc_retorna = "";

            lc_comando = "exec L9009a_A ?,?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();

                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@loteria", ii_Loteria);
                        cmd.Parameters.AddWithValue("@njugada", ii_NJugada);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(lds_Jugadas);

                        ll_RegisRecup = lds_Jugadas.Rows.Count; // los miembros son los registros guardados acá.                        
                        // No rows and a failed query return the same generic "No Pudo Leer"
                        // message.
                        if (ll_RegisRecup <= 0) return lc_comando01;
                        //================================================================
                    }
                    catch
                    {
                        return lc_comando01;
                    }
                }
                //================================================================

                try
                {

                    int li_Param = 10;
                    string[] ls_Param = new string[li_Param];

                   
                    int i = 0;
                    i = 0;
                    string lc_activo = lds_Jugadas.Rows[i]["activo_9009a"].ToString().Trim();
                    // The same "X" rule applies, but here an inactive row returns its own message
                    // rather than the generic read error.
                    if (lc_activo != "X")
                    {
                        lc_comando01 = "@01#LCJ#Esta Jugada De Combinacion, No Esta Activo%";
                        return lc_comando01;
                    }
                    //================================================================
                    
                    ls_Param[0] = "9009a";
                    ls_Param[1] = lds_Jugadas.Rows[i]["loteria_9009a"].ToString().Trim();
                    ls_Param[2] = lds_Jugadas.Rows[i]["NJugada_9009a"].ToString().Trim();
                    ls_Param[3] = lds_Jugadas.Rows[i]["Premio_9009a"].ToString().Trim();
                    ls_Param[4] = lds_Jugadas.Rows[i]["NInicial_9009a"].ToString().Trim();
                    ls_Param[5] = lds_Jugadas.Rows[i]["NFinal_9009a"].ToString().Trim();
                    ls_Param[6] = lds_Jugadas.Rows[i]["tipo_CPI_9009a"].ToString().Trim();
                    ls_Param[7] = lds_Jugadas.Rows[i]["apostado_9009a"].ToString().Trim();
                    ls_Param[8] = lds_Jugadas.Rows[i]["ganado_9009a"].ToString().Trim();
                    ls_Param[9] = lds_Jugadas.Rows[i]["query_especial_9009a"].ToString().Trim();
                    lc_retorna = "";
                    
                    string lc_sep = "";
                    bool lb_NumPrimero = false;

                    lb_NumPrimero = true;
                    // As in the permission list, the first separator is always blanked, so the
                    // result is the ten values joined by "|". Empty columns still produce
                    // consecutive "|" characters, e.g. "9009a|L1||...", so every value keeps its
                    // position.
                    for (i = 0; i < li_Param; i++)
                    {
                        lc_sep = "|";
                        if (i == 0)
                        {
                            lc_sep = "$";
                        }
                        if (lb_NumPrimero == true)
                        {
                            lb_NumPrimero = false;
                            lc_sep = "";
                        }

                        lc_retorna = lc_retorna + lc_sep + ls_Param[i];
                    }
                    lc_acumula += lc_retorna;
                        
                    //=================== 
                    lc_acumula = "@00#LCJ#" + lc_acumula + "%";
                    return lc_acumula;
                    //===================
                }
                catch
                {
                    return lc_comando01;
                }
            }
            catch (Exception ex)
            {
                Lib_BELRELOR lib = new Lib_BELRELOR();
                // An exception escaping the inner handlers is cleaned with Borra_Char_Esp and
                // framed with the same "@01#LCJ#" prefix as the fixed messages.
                lc_comando01 = lib.Borra_Char_Esp (ex.Message);
                lc_comando01 = "@01#LCJ#" + lc_comando01.Trim() + "%";
                return lc_comando01;
            }
        }

        //******************************************************************
        //Numero de control usu
        //Codigo   = 9201b

        public E_reg9201b Lee_Num_Control_D(string ii_Cliente, ref string rr_Error)
        {
            // Reads the control-number record of one client (LCliente_NC) into an E_reg9201b. The
            // entity is always returned, never null, and success is shown only by rr_Error being
            // "". No rows, a failed query or a failed field conversion all set the fixed message.
            // An exception escaping the inner handlers sets its cleaned text instead. Unlike the
            // other readers here, this error text carries no "@01#" framing.
            rr_Error = "";
            E_reg9201b lE_Reg = new E_reg9201b();

            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            string lc_Quien_es = "No Pudo Leer Este Cliente, Num Control";
            ii_Cliente = ii_Cliente.ToString().Trim();

            lc_comando = "exec LCliente_NC ?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();                                                                        
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);
                        
                        OleDbDataAdapter da = new OleDbDataAdapter();
            
                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0)
                        {
                            rr_Error = lc_Quien_es;
                            return lE_Reg;
                        }
                    }
                    catch (Exception)
                    {
                        rr_Error = lc_Quien_es;
                        return lE_Reg;
                    }
                }

                //************************Manejo de los campos*******************************

                try
                {
                    //======================= llenar los campos
                    int i = 0;
                    // The company is taken from MyCompania, not from the returned row.
                    lE_Reg.compania_9201b = MyCompania;
                    lE_Reg.cliente_9201b = ds_Usu.Rows[i]["cliente_9201b"].ToString().Trim().ToUpper();
                    // These direct casts need nc_9201b to be a 32-bit integer and fecha_mod_9201b
                    // a DateTime. A DBNull or another numeric type throws, leaving lE_Reg partly
                    // filled (company and client already set) while rr_Error gets the default
                    // message.
                    lE_Reg.nc_9201b = (int)ds_Usu.Rows[i]["nc_9201b"];
                    lE_Reg.modifi_por_9201b = ds_Usu.Rows[i]["modifi_por_9201b"].ToString().Trim().ToUpper();
                    lE_Reg.fecha_mod_9201b = (DateTime)ds_Usu.Rows[i]["fecha_mod_9201b"];

                    return lE_Reg;
                }
                catch
                {

                }

            }
            catch (Exception sqlx)
            {
                lc_Quien_es = sqlx.Message;
                lc_Quien_es = new Lib_BELRELOR().Borra_Char_Esp(lc_Quien_es);
                lc_Quien_es = lc_Quien_es.Trim();
            }

            rr_Error = lc_Quien_es;
            return lE_Reg;
        }

        //================== numero de control
        public string Graba_Num_Control(string ii_usuario, string ii_Cliente, string ii_modo)
        {
            // Writes a fresh random control number for a client into reg9201b inside a
            // transaction. ii_modo "a" inserts a new row; any other value updates the existing
            // one. Returns "" after a successful commit, and otherwise the raw exception message,
            // which is neither framed nor cleaned like the readers' errors.
            string lc_retorna = "";

            bool lb_OkStore = false;
            Int32 li_NewNC15 = 999999;
            Lib_BELRELOR Lib = new Lib_BELRELOR();
            // The candidate comes from GeneraRandon with bounds 1 and 1000000 and is then capped
            // at 999999, so it fits in six digits. No lower clamp is applied here.
            Int32 li_NewNC = Lib.GeneraRandon(1, li_NewNC15 + 1);
            if (li_NewNC > li_NewNC15) li_NewNC = li_NewNC15;

            bool lbd_OK = false;
            Int64 NumREG = 0;
            string lCom = "";

            DateTime ldFec_Sys = DateTime.Now;
            // The timestamp is sent as text, not as a DateTime. In .NET custom formats "/" and ":"
            // are replaced by the current culture's date and time separators, so the exact text
            // depends on the thread culture.
            string lc_fecha = ldFec_Sys.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();

                        OleDbTransaction trans;
                        trans = conexion.BeginTransaction();

                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.Transaction = trans;

                        //A O U = Alta y Orden, Actualizar

                        if (ii_modo == "a")
                        {
                            // The insert names no columns, so its five placeholders follow the
                            // table's column order. The parameters are added in that same order:
                            // company, client, number, user, date. The number is sent as text.
                            lCom = " insert into reg9201b VALUES(?,?,?,?,?)";
                            cmd.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            cmd.Parameters.AddWithValue("@cliente", ii_Cliente ?? "");
                            cmd.Parameters.AddWithValue("@nc", li_NewNC.ToString());
                            cmd.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
                            cmd.Parameters.AddWithValue("@fecha", lc_fecha);
                        }
                        else
                        {
                            // In the update the SET values come before the WHERE keys. The
                            // parameters are therefore added as number, user, date, then company
                            // and client, and that order must match the placeholders exactly.
                            lCom = " update reg9201b set  nc_9201b = ?, modifi_por_9201b = ?, fecha_mod_9201b = ? Where compania_9201b  = ? and  cliente_9201b = ?";
                            cmd.Parameters.AddWithValue("@nc", li_NewNC.ToString());
                            cmd.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
                            cmd.Parameters.AddWithValue("@fecha", lc_fecha);
                            cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("@cliente", ii_Cliente ?? "");

                        }
                        
                        NumREG = 0;
                        lbd_OK = false;
                        cmd.CommandText = lCom;

                        try
                        {
                            // Commit runs only after ExecuteNonQuery returns. NumREG is not
                            // inspected, so an update that matches no client still commits and
                            // returns "".
                            NumREG = cmd.ExecuteNonQuery();
                            trans.Commit();
                            lbd_OK = true;
                            return "";
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                // Rollback is tried after a failed statement. An error from the
                                // rollback itself is ignored, so the caller still receives the
                                // original statement error.
                                trans.Rollback();
                            }
                            catch (Exception)
                            {
                            }
                            return ex.Message;
                        }
                    }

                    catch (Exception ex)
                    {
                        // Errors before the statement runs, such as opening the connection or
                        // starting the transaction, return their message directly.
                        return  ex.Message;
                    }     
                }
            } catch (Exception ex)
            {
                return ex.Message;
            } 
        }

        public string[]  Lee_Num_Control(string ii_Cliente, ref string rr_Error)
        {
            // Returns a two-element array. Element [0] is a random index from 1 to 40 as two
            // digits; element [1] is the value Pasa_NC derives from the client's stored number,
            // its modification date and that index, as six digits. On any failure both elements
            // stay "" and rr_Error carries an "@01#LCL#...%" message. Lee_Cliente sends these two
            // elements as its last two fields.
            rr_Error = "";
            string[] lE_Reg = new string[2];
            lE_Reg[0] = "";
            lE_Reg[1] = "";
            Lib_BELRELOR Lib = new Lib_BELRELOR();
            Int32 li_NewNC15 = 40;
            Int32 li_NewNC = Lib.GeneraRandon(1, li_NewNC15 + 1);
            // Clamping on both sides keeps li_NewNC within 1..40 whatever GeneraRandon returns, so
            // ToString("00") gives two digits: 7 becomes "07", 40 stays "40".
            if (li_NewNC < 1) li_NewNC = 1 ;
            if (li_NewNC > li_NewNC15) li_NewNC = li_NewNC15;

            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            string lc_Quien_es = "@01#LCL#No Pudo Leer Este Cliente, Num Control%";
            ii_Cliente = ii_Cliente.ToString().Trim();

            lc_comando = "exec LCliente_NC ?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);

                        OleDbDataAdapter da = new OleDbDataAdapter();

                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0)
                        {
                            rr_Error = lc_Quien_es;
                            return lE_Reg;
                        }
                    }
                    catch (Exception)
                    {
                        rr_Error = lc_Quien_es;
                        return lE_Reg;
                    }
                }

                //************************Manejo de los campos*******************************

                try
                {
                    //======================= llenar los campos
                    int i = 0;
                    // The same cast rule applies: nc_9201b must be Int32 and fecha_mod_9201b a
                    // DateTime. A failure is caught below and leaves both strings empty, with the
                    // generic message in rr_Error.
                    Int32 li_NC       = (Int32) ds_Usu.Rows[i]["nc_9201b"];
                    DateTime fec_ant  = (DateTime) ds_Usu.Rows[i]["fecha_mod_9201b"];
                    // Pasa_NC's result is zero-padded to six digits, e.g. 1234 becomes "001234",
                    // while the random index goes out alongside it in element [0].
                    Int32 li_OldNC    = Lib.Pasa_NC(li_NC, fec_ant, li_NewNC);
                    lE_Reg[0] = li_NewNC.ToString("00");
                    lE_Reg[1] = li_OldNC.ToString("000000");
                    return lE_Reg;
                }
                catch
                {

                }

            }
            catch (Exception sqlx)
            {
                lc_Quien_es = sqlx.Message;
                lc_Quien_es = new Lib_BELRELOR().Borra_Char_Esp(lc_Quien_es);
                lc_Quien_es = lc_Quien_es.Trim();
                lc_Quien_es = "@01#LCL#" + lc_Quien_es.Trim() + "%";
            }

            rr_Error = lc_Quien_es;
            return lE_Reg;
        }

        public Int32[] Lee_LNum_Control(string ii_Cliente, ref string rr_Error)
        {
            // Works like Lee_Num_Control but returns the Int32 array produced by Pasa_LNC from the
            // stored number and its date. On failure it returns the 40-element array of zeros
            // built here, with an "@01#LCL#...%" message in rr_Error. The length of a successful
            // result is whatever Pasa_LNC returns.
            rr_Error = "";
            Int32 li_Max = 40;
            Int32[] lE_Reg = new Int32[li_Max];

            for (int I = 0; I < li_Max; I++) lE_Reg[I] = 0 ;
            
            Lib_BELRELOR Lib = new Lib_BELRELOR();
            Int32 li_NewNC15 = li_Max;
            Int32 li_NewNC = Lib.GeneraRandon(1, li_NewNC15 + 1);
            if (li_NewNC > li_NewNC15) li_NewNC = li_NewNC15;

            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            string lc_Quien_es = "@01#LCL#No Pudo Leer Este Cliente, Num Control%";
            ii_Cliente = ii_Cliente.ToString().Trim();

            lc_comando = "exec LCliente_NC ?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);

                        OleDbDataAdapter da = new OleDbDataAdapter();

                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0)
                        {
                            rr_Error = lc_Quien_es;
                            return lE_Reg;
                        }
                    }
                    catch (Exception)
                    {
                        rr_Error = lc_Quien_es;
                        return lE_Reg;
                    }
                }

                //************************Manejo de los campos*******************************

                try
                {
                    //======================= llenar los campos
                    int i = 0;
                    Int32 li_NC = (Int32)ds_Usu.Rows[i]["nc_9201b"];
                    DateTime fec_ant = (DateTime)ds_Usu.Rows[i]["fecha_mod_9201b"];
                    // On success the zero array is replaced as a whole, not filled in slot by
                    // slot.
                    lE_Reg = Lib.Pasa_LNC(li_NC, fec_ant);
                    return lE_Reg;
                }
                catch
                {

                }

            }
            catch (Exception sqlx)
            {
                lc_Quien_es = sqlx.Message;
                lc_Quien_es = new Lib_BELRELOR().Borra_Char_Esp(lc_Quien_es);
                lc_Quien_es = "@01#LCL#" + lc_Quien_es.Trim() + "%";
            }

            rr_Error = lc_Quien_es;

            return lE_Reg;
        }

        //******************************************************************
        //Manejo de Clientes
   

        public string Lee_Cliente_P(string ii_Cliente, ref decimal rr_balance)
        {
            // Checks that a client exists and is active. If so, it returns "" and puts the balance
            // in rr_balance; otherwise it returns an "@01#LCL#...%" message and rr_balance stays
            // 0. It uses LCliente_P rather than the full LCliente reader.
            rr_balance = 0;
            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            string lc_Quien_es = "@01#LCL#No Pudo Leer Este Cliente%";
            ii_Cliente = ii_Cliente.ToString().Trim();

            lc_comando = "exec LCliente_P ?,?";
            
            
            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);

                        OleDbDataAdapter da = new OleDbDataAdapter();

                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0) return lc_Quien_es;
                    }
                    catch
                    {
                        return lc_Quien_es;
                    }
                }

                try
                {
                    //======================= llenar los campos
                    
                    Int32 li_b;
                    li_b = 0;
                    string li_statu_9201 = ds_Usu.Rows[li_b]["statu_9201"].ToString().Trim();
                    // Only status "A" is accepted. The refusal message names the client code as
                    // read from the row.
                    if (li_statu_9201 != "A")
                    {
                        lc_Quien_es = "@01#LCL#" + ds_Usu.Rows[li_b]["cliente_9201"].ToString().Trim() + " --> No Esta Activo%";
                        return lc_Quien_es;
                    }

                    // balance_9201 must be a decimal column. A DBNull or another type throws, the
                    // empty catch lets execution reach the generic "No Pudo Leer" message, and
                    // rr_balance stays 0.
                    rr_balance = (decimal)ds_Usu.Rows[li_b]["balance_9201"];
                    return "";
                    //======================= FIN DEL TRY
                }
                catch
                {
                }
                return lc_Quien_es;
            }
            catch (Exception sqlx)
            {

                Lib_BELRELOR lao = new Lib_BELRELOR();
                lc_Quien_es = sqlx.Message;
                lc_Quien_es = lao.Borra_Char_Esp(lc_Quien_es);
                lc_Quien_es = "@01#LCL#" + lc_Quien_es.Trim() + "%";
                return lc_Quien_es;
            }
        }

        public string Lee_Cliente(DateTime ii_Fecha_act, string ii_Cliente, bool ii_Directo)
        {
            // Reads one client through LCliente. If the client is active and outside any exclusion
            // window, it returns 32 fields joined by "|", framed as "@00#LCL#...%" when ii_Directo
            // is true. With ii_Directo false, refusals and handled failures return "", so only the
            // direct form tells the caller why; an exception escaping the inner handlers returns a
            // framed message in both modes.
            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            string lc_Quien_es = "@01#LCL#No Pudo Leer Este Cliente%";
            ii_Cliente = ii_Cliente.ToString().Trim();

            string lc_retorna = "";
            string lc_acumula = "";
            
            lc_comando = "exec LCliente ?,?";

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);

                        OleDbDataAdapter da = new OleDbDataAdapter();

                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0)
                        {
                            if (ii_Directo) return lc_Quien_es;
                            return "";
                        }
                    }
                    catch
                    {
                        if (ii_Directo) return lc_Quien_es;
                        return "";
                    }
                }

                try
                {
                    //======================= llenar los campos
                    
                    Int32 ll_Regis = 32;
                    string[] ls_Entrega = new string[ll_Regis];

                    string lc_sep = "";
                    bool lb_NumPrimero = false;

                    lb_NumPrimero = true;

                    Int32 li_b = 0;
                    string li_statu_9201 = ds_Usu.Rows[li_b]["statu_9201"].ToString().Trim();
                    // The status test is case-sensitive: only "A" passes, and the refusal names
                    // the client as stored.
                    if (li_statu_9201 != "A")
                    {
                        lc_Quien_es = "@01#LCL#" + ds_Usu.Rows[li_b]["cliente_9201"].ToString().Trim() + " --> No Esta Activo%";
                        if (ii_Directo) return lc_Quien_es;
                        return "";
                    }

                    // The exclusion window applies only when exclusion_9201 is "X", compared
                    // case-insensitively, unlike the status test. Today's date is cut to midnight
                    // and both bounds are inclusive, so with a window from day 10 to day 20 every
                    // day from 10 through 20 is refused.
                    if (ds_Usu.Rows[li_b]["exclusion_9201"].ToString().ToUpper().Trim() == "X")
                    {
                        DateTime dt_ii_fechaini = (DateTime)ds_Usu.Rows[li_b]["exclu_fini_9201"];
                        DateTime dt_ii_fechafin = (DateTime)ds_Usu.Rows[li_b]["exclu_ffin_9201"];
                        DateTime dt_ii_fechaact = new DateTime(ii_Fecha_act.Year, ii_Fecha_act.Month, ii_Fecha_act.Day);

                        if (dt_ii_fechaact >= dt_ii_fechaini && dt_ii_fechaact <= dt_ii_fechafin)
                        {
                            lc_Quien_es = "@01#LCL#" + ds_Usu.Rows[li_b]["cliente_9201"].ToString().Trim() + " --> No Esta Habil Para Jugar, Hasta --> " + dt_ii_fechafin.ToString("dd/MM/yyyy") + "%";
                            if (ii_Directo) return lc_Quien_es;
                            return "";
                        }
                    }

                    // The trimmed client code read from the row, not the caller's argument, is
                    // what Lee_Num_Control receives further down.
                    string li_cliente_9201 = ds_Usu.Rows[li_b]["cliente_9201"].ToString().Trim();
                    
                    ls_Entrega[0] = "9201";
                    ls_Entrega[1] = ds_Usu.Rows[li_b]["cliente_9201"].ToString().Trim();
                    ls_Entrega[2] = ds_Usu.Rows[li_b]["nombre_9201"].ToString().Trim();
                    ls_Entrega[3] = ds_Usu.Rows[li_b]["direccion_9201"].ToString().Trim();
                    ls_Entrega[4] = ds_Usu.Rows[li_b]["telefono_9201"].ToString().Trim();
                    ls_Entrega[5] = ds_Usu.Rows[li_b]["celular_9201"].ToString().Trim();
                    // Slot 6 is always sent empty, which keeps every later field at its fixed
                    // position in the reply.
                    ls_Entrega[6] = "";
                    ls_Entrega[7] = ds_Usu.Rows[li_b]["pais_9201"].ToString().Trim();
                    ls_Entrega[8] = ds_Usu.Rows[li_b]["grupo_9201"].ToString().Trim();
                    // These two dates use "yyyyMMdd". Slots 23 and 24 use the default ToString of
                    // the exclusion dates, so their text depends on the current culture. A DBNull
                    // in either birth or entry date makes its cast throw.
                    ls_Entrega[9] = ((DateTime)ds_Usu.Rows[li_b]["fecha_ing_9201"]).ToString("yyyyMMdd");
                    ls_Entrega[10] = ((DateTime)ds_Usu.Rows[li_b]["fecha_nac_9201"]).ToString("yyyyMMdd");
                    ls_Entrega[11] = ds_Usu.Rows[li_b]["tipo_doc_9201"].ToString().Trim();
                    ls_Entrega[12] = ds_Usu.Rows[li_b]["cedula_9201"].ToString().Trim();
                    ls_Entrega[13] = ds_Usu.Rows[li_b]["statu_9201"].ToString().Trim();
                    ls_Entrega[14] = ds_Usu.Rows[li_b]["rifero_9201"].ToString().Trim();
                    ls_Entrega[15] = ds_Usu.Rows[li_b]["sexo_9201"].ToString().Trim();
                    ls_Entrega[16] = ds_Usu.Rows[li_b]["esta_civil_9201"].ToString().Trim();
                    ls_Entrega[17] = ds_Usu.Rows[li_b]["porce_venta_9201"].ToString().Trim();
                    ls_Entrega[18] = ds_Usu.Rows[li_b]["observacion1_9201"].ToString().Trim();
                    ls_Entrega[19] = ds_Usu.Rows[li_b]["observacion2_9201"].ToString().Trim();
                    ls_Entrega[20] = ds_Usu.Rows[li_b]["observacion3_9201"].ToString().Trim();
                    ls_Entrega[21] = ds_Usu.Rows[li_b]["observacion4_9201"].ToString().Trim();
                    ls_Entrega[22] = ds_Usu.Rows[li_b]["exclusion_9201"].ToString().Trim();
                    ls_Entrega[23] = ds_Usu.Rows[li_b]["exclu_fini_9201"].ToString().Trim();
                    ls_Entrega[24] = ds_Usu.Rows[li_b]["exclu_ffin_9201"].ToString().Trim();
                    ls_Entrega[25] = ds_Usu.Rows[li_b]["banco_9201"].ToString().Trim();
                    ls_Entrega[26] = ds_Usu.Rows[li_b]["num_cuenta_9201"].ToString().Trim();
                    ls_Entrega[27] = ds_Usu.Rows[li_b]["password_9201"].ToString().Trim();
                    ls_Entrega[28] = ds_Usu.Rows[li_b]["bal_ante_corte_9201"].ToString().Trim();
                    ls_Entrega[29] = ds_Usu.Rows[li_b]["balance_9201"].ToString().Trim();

                    string li_NDoc     = "";
                    // Lee_Num_Control opens its own connection after this one has closed, and its
                    // error text is discarded. If it fails, slots 30 and 31 are simply "" and the
                    // reply still counts as a success.
                    string[] li_Num_C = Lee_Num_Control(li_cliente_9201, ref li_NDoc);
                    ls_Entrega[30] = li_Num_C[0].Trim();
                    ls_Entrega[31] = li_Num_C[1].Trim();
                    
                    lc_retorna = "";
                    // Uses the same joining rule as the other readers: the first separator is
                    // blanked, so 32 slots give 31 "|" characters, empty slots included.
                    for (Int32 I = 0; I < ll_Regis; I++)
                    {
                        lc_sep = "|";
                        if (I == 0)
                        {
                            lc_sep = "$";
                        }
                        if (lb_NumPrimero == true)
                        {
                            lb_NumPrimero = false;
                            lc_sep = "";
                        }
                       
                        lc_retorna = lc_retorna + lc_sep + ls_Entrega[I];
                    }
                    
                    //===================
                    
                    lc_acumula += lc_retorna;

                    if (ii_Directo) lc_acumula = "@00#LCL#" + lc_acumula + "%";
                    return lc_acumula;
                    //====================== FIN DEL TRY
                    
                    
                }
                catch{
                }

                // Reached when building the reply throws, for example a date column holding
                // DBNull. The generic message or "" is returned, depending on ii_Directo.
                if (ii_Directo) return lc_Quien_es;
                return "";

            }
            catch (Exception sqlx)
            {

                Lib_BELRELOR lao = new Lib_BELRELOR();
                string Mensaje = sqlx.Message;
                Mensaje = lao.Borra_Char_Esp(Mensaje);
                Mensaje = "@01#LCL#" + Mensaje.Trim() + "%";
                return Mensaje;
            }
        }

        public E_reg9201 Lee_Cliente_CE(string ii_Cliente, string ii_Quien_Es, ref string rr_Error)
        {
            // Fills an E_reg9201 with every column of one client and does no status or exclusion
            // check. ii_Quien_Es "E" switches to LCliente_EM; any other value uses LCliente. The
            // entity is always returned. When no row is found rr_Error stays "", so an empty
            // entity with no error means "not found". Query failures set the raw exception text;
            // conversion and other failures set it cleaned by Borra_Char_Esp.
            rr_Error = "";
            E_reg9201 lE_Reg = new E_reg9201();
            string lc_comando = "";
            DataTable ds_Usu = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            ii_Cliente = ii_Cliente.ToString().Trim();

            lc_comando = "exec LCliente ?,?";

            if (ii_Quien_Es == "E") lc_comando = "exec LCliente_EM ?,?";


            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conexion.Open();
                        OleDbCommand cmd = conexion.CreateCommand();
                        cmd.CommandText = lc_comando;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@cliente", ii_Cliente);

                        OleDbDataAdapter da = new OleDbDataAdapter();

                        da.SelectCommand = cmd;
                        da.Fill(ds_Usu);
                        ll_RegisRecup = ds_Usu.Rows.Count; // los miembros son los registros guardados acá.                        
                        if (ll_RegisRecup <= 0) return lE_Reg;
                    }
                    catch (Exception ex)
                    {
                        rr_Error = ex.Message;
                        return lE_Reg;
                    }
                }
                try
                {
                    //======================= llenar los campos
                    int i = 0;
                    lE_Reg.cliente_9201 = ds_Usu.Rows[i]["cliente_9201"].ToString().Trim();
                    lE_Reg.nombre_9201 = ds_Usu.Rows[i]["nombre_9201"].ToString().Trim();
                    lE_Reg.direccion_9201 = ds_Usu.Rows[i]["direccion_9201"].ToString().Trim();
                    lE_Reg.telefono_9201 = ds_Usu.Rows[i]["telefono_9201"].ToString().Trim();
                    lE_Reg.celular_9201 = ds_Usu.Rows[i]["celular_9201"].ToString().Trim();
                    lE_Reg.email_9201 = ds_Usu.Rows[i]["email_9201"].ToString().Trim();
                    lE_Reg.pais_9201 = ds_Usu.Rows[i]["pais_9201"].ToString().Trim();
                    lE_Reg.grupo_9201 = ds_Usu.Rows[i]["grupo_9201"].ToString().Trim();
                    lE_Reg.fecha_ing_9201 = (DateTime)ds_Usu.Rows[i]["fecha_ing_9201"];
                    lE_Reg.fecha_nac_9201 = (DateTime)ds_Usu.Rows[i]["fecha_nac_9201"];
                    lE_Reg.tipo_doc_9201 = ds_Usu.Rows[i]["tipo_doc_9201"].ToString().Trim();
                    lE_Reg.cedula_9201 = ds_Usu.Rows[i]["cedula_9201"].ToString().Trim();
                    lE_Reg.statu_9201 = ds_Usu.Rows[i]["statu_9201"].ToString().Trim();
                    lE_Reg.rifero_9201 = ds_Usu.Rows[i]["rifero_9201"].ToString().Trim();
                    lE_Reg.sexo_9201 = ds_Usu.Rows[i]["sexo_9201"].ToString().Trim();
                    lE_Reg.esta_civil_9201 = ds_Usu.Rows[i]["esta_civil_9201"].ToString().Trim();
                    // The decimal and DateTime columns are cast directly. A DBNull in any of them
                    // throws, leaving the entity filled only up to that field and rr_Error set.
                    lE_Reg.porce_venta_9201 = (decimal)ds_Usu.Rows[i]["porce_venta_9201"];
                    lE_Reg.observacion1_9201 = ds_Usu.Rows[i]["observacion1_9201"].ToString().Trim();
                    lE_Reg.observacion2_9201 = ds_Usu.Rows[i]["observacion2_9201"].ToString().Trim();
                    lE_Reg.observacion3_9201 = ds_Usu.Rows[i]["observacion3_9201"].ToString().Trim();
                    lE_Reg.observacion4_9201 = ds_Usu.Rows[i]["observacion4_9201"].ToString().Trim();
                    lE_Reg.exclusion_9201 = ds_Usu.Rows[i]["exclusion_9201"].ToString().Trim();
                    lE_Reg.exclu_fini_9201 = (DateTime)ds_Usu.Rows[i]["exclu_fini_9201"];
                    lE_Reg.exclu_ffin_9201 = (DateTime)ds_Usu.Rows[i]["exclu_ffin_9201"];
                    lE_Reg.banco_9201 = ds_Usu.Rows[i]["banco_9201"].ToString().Trim();
                    lE_Reg.num_cuenta_9201 = ds_Usu.Rows[i]["num_cuenta_9201"].ToString().Trim();
                    lE_Reg.password_9201 = ds_Usu.Rows[i]["password_9201"].ToString().Trim();
                    lE_Reg.bal_ante_corte_9201 = (decimal)ds_Usu.Rows[i]["bal_ante_corte_9201"];
                    lE_Reg.balance_9201 = (decimal)ds_Usu.Rows[i]["balance_9201"];
                    lE_Reg.creado_por_9201 = ds_Usu.Rows[i]["creado_por_9201"].ToString().Trim();
                    lE_Reg.fecha_cre_9201 = (DateTime)ds_Usu.Rows[i]["fecha_cre_9201"];
                    lE_Reg.modifi_por_9201 = ds_Usu.Rows[i]["modifi_por_9201"].ToString().Trim();
                    lE_Reg.fecha_mod_9201 = (DateTime)ds_Usu.Rows[i]["fecha_mod_9201"];

                    //====================== FIN DEL TRY
                    return lE_Reg;
                }
                catch (Exception ex)
                {
                    rr_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                }
                return lE_Reg;
            }
            catch (Exception sqlx)
            {
                string lc_Quien_es = sqlx.Message;
                rr_Error = new Lib_BELRELOR().Borra_Char_Esp(lc_Quien_es);
                return lE_Reg;
            }
        }

        //******************************************************************
        //Manejo de Colectores Usuarios
        public ty_EReg0202_E Lee_Usuario_DelColector(string ii_Usuario)
        {
            // Reads a collector user through LReg0202_ED into a ty_EReg0202_E, including the name
            // and status columns of its responsible. Returns null both when no row matches and on
            // any exception, including a failure to open the connection, so the result alone
            // cannot tell the two apart.
            ty_EReg0202_E lEReg0202_E = new ty_EReg0202_E();

            string lc_comando = "";
            DataTable lds_Usua1 = new DataTable(Lee_DTName("DT01"));
            long ll_RegisRecup = 0;
            ii_Usuario = ii_Usuario.ToString().Trim();
     
            lc_comando = "exec LReg0202_ED ?,?";
            

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    
                    conexion.Open();
                    
                    OleDbCommand cmd = conexion.CreateCommand();
                    cmd.CommandText = lc_comando;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@usuario", ii_Usuario);

                        
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    
                    da.SelectCommand = cmd;
                    da.Fill(lds_Usua1);
                    ll_RegisRecup = lds_Usua1.Rows.Count; // los miembros son los registros guardados acá.                        
                    if (ll_RegisRecup <= 0)
                    {
                        return null;
                    }

                    //======================= llenar los campos
                    int i = 0;         
                    
                    lEReg0202_E.compania_0202 = lds_Usua1.Rows[i]["compania_0202"].ToString().Trim();
                    lEReg0202_E.usuario_0202 = lds_Usua1.Rows[i]["usuario_0202"].ToString().Trim(); // Codigo Usuario del Colector
                    lEReg0202_E.password_0202 = lds_Usua1.Rows[i]["password_0202"].ToString().Trim();
                    lEReg0202_E.responsable_0202 = lds_Usua1.Rows[i]["responsable_0202"].ToString().Trim(); //responsable = reg9002
                    lEReg0202_E.activa_auto_0202 = lds_Usua1.Rows[i]["activa_auto_0202"].ToString().Trim(); // responsable
                    // ufecha_0202 must be a DateTime. A DBNull throws here, and the outer catch
                    // turns that into a null result.
                    lEReg0202_E.ufecha_0202 = (DateTime)lds_Usua1.Rows[i]["ufecha_0202"];
                    lEReg0202_E.nombre_9001d = lds_Usua1.Rows[i]["nombre_9001d"].ToString().Trim(); // responsable
                    lEReg0202_E.statu_9001d = lds_Usua1.Rows[i]["statu_9001d"].ToString().Trim(); // responsable                                            

                    return lEReg0202_E;
                }
            } catch (Exception)
            {
                return null;
            }
        }


        //******************************************************************
        // Manejo Coletors Superagente
        public string Lee_Banca_DelColector(string ii_Banca )
        {
            // Returns banca_9001b from the first row that LReg9003_ED gives for the bank code.
            // There are three outcomes: the value itself, untrimmed; the "@01#LUS#...%" message
            // when no row comes back; or "" when anything throws.
            Lib_BELRELOR lqr = new Lib_BELRELOR();
            string lc_retorna = "";
            string lc_comando = "";
            DataTable lds_Banca = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {

                    conexion.Open();
                    lc_comando = " exec LReg9003_ED ?,?";
                    
                    OleDbCommand cmd = conexion.CreateCommand();
                    cmd.CommandText = lc_comando;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    // A null ii_Banca is sent as "" instead of failing, and the code is not
                    // trimmed, unlike the other readers' keys.
                    cmd.Parameters.AddWithValue("@banca", ii_Banca ?? "");
            
                    OleDbDataAdapter da = new OleDbDataAdapter();

                    da.SelectCommand = cmd;
                    da.Fill(lds_Banca);

                    Int64 ll_RegisRecup = lds_Banca.Rows.Count;                        
                    if (ll_RegisRecup <= 0) return "@01#LUS#No Pudo Leer Banca Super Agente%";
                    
                    lc_retorna = lds_Banca.Rows[0]["banca_9001b"].ToString();
                }
                //================================================================
                

            } catch
            {
                
            }
            
            return lc_retorna;
        }



    }
}
