/*
 * Reads and writes company-scoped ticket, deposit, sequence, lookup and maintenance records over
 * OLE DB, and derives a clock-checked access key. Every database method opens its own connection
 * from MyConnectionString_01 and binds values positionally through Agrega_Param_DB, so the order
 * of those calls must follow the order of the "?" marks. Readers fill a DataTable and use only its
 * first row; when nothing is found or an exception is caught, they return null, 0, false or an
 * empty string. The string-returning writers run one transaction each and return "" after a commit
 * or a message otherwise. The key path runs from valida_key to Busca_key, which asks
 * Busca_Factor_CM for a date factor (or -1) and feeds it to Genera_New_V5.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        
 /// <summary>
 /// Returns the document-type row for MyCompania and ii_TipoDocumento as a ty_E0013; returns null
 /// when no row matches or when any exception is thrown, because the catch swallows it and falls
 /// through to the final return.
 /// </summary>
 public ty_E0013 Lee_TipoDocumento(string ii_TipoDocumento)
 {
 ty_E0013 vitem = new ty_E0013();

     string _MySQL = "";
     DataTable MyDataSet = new DataTable(Lee_DTName("DT01"));

     try
     {
         using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
         {
              conn.Open();
              // Placeholders are bound strictly by position: company first, then the document
              // type.
              _MySQL = " select *  from reg0013 " + 
                      " where compania_0013 = ?" +
      " and  tipo_doc_0013 = ?";

                 OleDbCommand command = conn.CreateCommand();
                 command.CommandText = _MySQL;
                 Agrega_Param_DB(command, MyCompania);
                 Agrega_Param_DB(command, ii_TipoDocumento);

                 OleDbDataAdapter da = new OleDbDataAdapter();
                 da.SelectCommand = command;
                 da.Fill(MyDataSet);
                 
                 long xcount = MyDataSet.Rows.Count;

                 if (xcount > 0)
                 {
                  // Only the first row is copied, and every field is converted to upper case and
                  // trimmed; a DBNull column becomes "" through ToString.
                  vitem.tipo_doc_0013 = MyDataSet.Rows[0]["tipo_doc_0013"].ToString().ToUpper().Trim();
  vitem.descr_0013 = MyDataSet.Rows[0]["descr_0013"].ToString().ToUpper().Trim();
  vitem.modulo_0013 = MyDataSet.Rows[0]["modulo_0013"].ToString().ToUpper().Trim();
  vitem.grupo_0013 = MyDataSet.Rows[0]["grupo_0013"].ToString().ToUpper().Trim();
  vitem.activo_0013 = MyDataSet.Rows[0]["activo_0013"].ToString().ToUpper().Trim();
  vitem.d_o_c_0013 = MyDataSet.Rows[0]["d_o_c_0013"].ToString().ToUpper().Trim();
  vitem.impuesto_0013 = MyDataSet.Rows[0]["impuesto_0013"].ToString().ToUpper().Trim();
  vitem.cuenta_cnt_0013 = MyDataSet.Rows[0]["cuenta_cnt_0013"].ToString().ToUpper().Trim();
  vitem.d_o_c_cnt_0013 = MyDataSet.Rows[0]["d_o_c_cnt_0013"].ToString().ToUpper().Trim();

 
                 }
                 else return null; 

                 return vitem;
               } 
             }

      catch (Exception x) { }

         // Reached only when an exception was caught inside the try.
         return null; 
 } 
 
 
 /// <summary>
 /// Returns the winning amount of a ticket that is flagged as a winner, or 0 when there is no such
 /// ticket or any step throws, so a caller cannot tell "not found" from a zero amount. rr_statu and
 /// rr_fecha_act_9011 are written only after a row is found; otherwise they keep the caller's
 /// values.
 /// </summary>
 public double lee_ticket_gano(string ii_estacion, string ii_sec_ticket,
 						     string ii_doc_ticket, int ii_MyGBanca, ref string rr_statu, ref DateTime rr_fecha_act_9011)
 {
     string _MySQL = "";
     DataTable MyDataSet = new DataTable(Lee_DTName("DT01"));

     try
     {
         using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
         {
              conn.Open();
              // The gano_ticket_9011 = 'X' filter limits the result to winning tickets; the four
              // "?" values are company, station, ticket sequence and ticket document, in that
              // order.
              _MySQL = " select valor_ganara_9011, statu_9011, fecha_act_9011, valor_L08_9011 " +
                      " from reg9011 " +
                      " where reg9011.compania_9011 =  ? " +
                      " and  reg9011.estacion_9011 =  ? " +
                      " and  reg9011.sec_ticket_9011 =  ? " +
                      " and  reg9011.doc_ticket_9011 =  ? " +
                      " and  reg9011.gano_ticket_9011  =  'X'";

                 OleDbCommand command = conn.CreateCommand();
                 command.CommandText = _MySQL;
                 Agrega_Param_DB(command, MyCompania);
                 Agrega_Param_DB(command, ii_estacion);
                 Agrega_Param_DB(command, ii_sec_ticket);
                 Agrega_Param_DB(command, ii_doc_ticket);

                 OleDbDataAdapter da = new OleDbDataAdapter();
                 da.SelectCommand = command;
                 da.Fill(MyDataSet);

                 long xcount = MyDataSet.Rows.Count;

                 if (xcount > 0)
                 {
					// double.Parse and DateTime.Parse use the current culture, and a parse failure
					// is caught below and yields 0.
					double r_v_gano_ticket = double.Parse(MyDataSet.Rows[0]["valor_ganara_9011"].ToString());
					double r_valor_L08 = double.Parse(MyDataSet.Rows[0]["valor_L08_9011"].ToString());
					rr_statu = MyDataSet.Rows[0]["statu_9011"].ToString();
					rr_fecha_act_9011 = DateTime.Parse(MyDataSet.Rows[0]["fecha_act_9011"].ToString());

                    // Only for the GBanca values 6, 11, 13 and 15 is the amount rescaled; every
                    // other value returns the stored amount unchanged.
                    switch (ii_MyGBanca)
	                    {
	                    case 6:
	                    case 11:
	                    case 13:
	                    case 15:
                            if (r_valor_L08 > 0)
					            { 
						          // Divides by valor_L08 expressed in MyFDec units. Example:
						          // amount 500, valor_L08 200 and MyFDec 100 give 500 / (200 /
						          // 100) = 250. The r_valor_L08 > 0 guard prevents division by
						          // zero.
						          r_v_gano_ticket = r_v_gano_ticket / ( r_valor_L08 / Convert.ToDouble(CNL_DB.MyFDec)); 
					            }						  
					  break;
					  
					   }
			 
					return r_v_gano_ticket; 
                 }
                 else return 0; 
               } 
             }

      catch (Exception x) { }

         return 0; 
 } 
 
 
     /// <summary>
     /// Returns statu_9011 for the ticket identified by company, station, sequence and document,
     /// whether or not it is a winner; returns "" when no row matches or on any exception.
     /// </summary>
     public string status_ticket(string ii_estacion, string ii_sec_ticket,
                string ii_doc_ticket)
    {

        string _MySQL = "";
        string statu_9011 = "";
        DataTable MyDataSet = new DataTable(Lee_DTName("DT01"));

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                _MySQL = " select statu_9011 " +
                        " from reg9011 " +
                        " where reg9011.compania_9011 =  ? " +
                        " and  reg9011.estacion_9011 =  ? " +
                        " and  reg9011.sec_ticket_9011 =  ? " +
                        " and  reg9011.doc_ticket_9011 =  ?";

                OleDbCommand command = conn.CreateCommand();
                command.CommandText = _MySQL;
                Agrega_Param_DB(command, MyCompania);
                Agrega_Param_DB(command, ii_estacion);
                Agrega_Param_DB(command, ii_sec_ticket);
                Agrega_Param_DB(command, ii_doc_ticket);

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(MyDataSet);

                long xcount = MyDataSet.Rows.Count;

                // When several rows match, only the first row's status is used.
                if (xcount > 0)
                    statu_9011 = MyDataSet.Rows[0]["statu_9011"].ToString();
                else
                    return "";
            }
        }

        catch (Exception x)
        {
            return "";
        }

        return statu_9011;
    }

    /// <summary>
    /// Reports whether at least one deposit row in reg9018 refers to this ticket; returns false
    /// when none is found or when the query throws.
    /// </summary>
    public bool esta_ticket_depositado(string ii_estacion, string ii_sec_ticket,
              string ii_doc_ticket)
    {
        bool existe = false;
        string _MySQL = "";
        DataTable MyDataSet = new DataTable(Lee_DTName("DT01"));

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();
                _MySQL = " select estacion_9018, sec_depo_9018, doc_depo_9018 " +
                        " from reg9018 " +
                        " where reg9018.compania_9018 =  ? " +
                        " and  reg9018.estacion_9018 =  ? " +
                        " and  reg9018.sec_ticket_9018 =  ? " +
                        " and  reg9018.doc_ticket_9018 =  ?";

                OleDbCommand command = conn.CreateCommand();
                command.CommandText = _MySQL;
                Agrega_Param_DB(command, MyCompania);
                Agrega_Param_DB(command, ii_estacion);
                Agrega_Param_DB(command, ii_sec_ticket);
                Agrega_Param_DB(command, ii_doc_ticket);

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(MyDataSet);

                long xcount = MyDataSet.Rows.Count;

                if (xcount > 0)
                    existe = true;
                else
                    return existe;
            }
        }

        catch (Exception x)
        {
            return false;
        }

        return existe;
    }

    /// <summary>
    /// Sends the new sequence number for a station and sequence to the ESec_Est procedure inside
    /// its own connection and transaction. Returns true only after the commit; returns false if
    /// execution fails (after rolling back) or if anything else throws.
    /// </summary>
    public bool Esc_sec_estacion_next(string c_estacion, string c_secuencia, string ii_numero)
    {
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;
				
                try
                {

                    // The command text is just the procedure name followed by its four positional
                    // markers, which the server runs as the first statement of the batch.
                    _MySQL = " ESec_Est ?,?,?,?";

                    f_record = 0;
                    command.CommandText = _MySQL;
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, c_estacion);
                    Agrega_Param_DB(command, c_secuencia);
                    Agrega_Param_DB(command, ii_numero);

                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        // A failed execution rolls back and reports false right away, so the
                        // commit below is not reached on that path.
                        try { trans.Rollback(); return false; }
                        catch (Exception p) { }

                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                    }

                    trans.Commit();
                    return true;
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception p) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
        }

        // Reached only after an exception, either from opening the connection or from the commit
        // path.
        return false;
    }

    /// <summary>
    /// Derives a key of at most 12 characters from a station code, a string and a numeric factor.
    /// It accumulates a weighted sum over the characters, counts the even and odd values among the
    /// characters of that sum, and prefixes both counts to it. If anything throws after the inputs
    /// are trimmed, the trimmed ii_strin is returned unchanged.
    /// </summary>
    public string Genera_New_V5(string ii_estacion, string ii_strin, double ii_Factor_CM)
    {
        double r = 0.0;
        double v_gen = 0;
        string rq = "";
        string bit = "";

        int fin;

        int i = 0;
        int digito = 0;
        int f_si = 0;
        int f_no = 0;
        string key_ret = "";

        try
        {
            // The station is trimmed and converted to upper case, so it matches regardless of
            // case; ii_strin is only trimmed, so its case changes the result.
            ii_estacion = ii_estacion.Trim().ToUpper();
            ii_strin = ii_strin.Trim();
            // This is the fallback result if any later step throws.
            key_ret = ii_strin;

            bit = ii_estacion + ii_strin;
            fin = bit.Length;
            r = 0;

            // Because v_gen already includes r, each step sets r to 2r plus the weighted term. The
            // weight (i+1)^3 - 1 is 0 for the first character, so that character never
            // contributes.
            for (i = 0; i < fin; i++)
            {
                // Each character is cast to byte, keeping only its low 8 bits, so characters above
                // 255 wrap around.
                byte b = (byte)Convert.ToChar(bit.Substring(i, 1));
                // Example with station "A", string "B" and factor 1: "A" (65) adds 0; "B" (66)
                // adds 7 × (66² + 1) = 7 × 4357 = 30499, so r = 30499 and rq = "30499".
                v_gen = r + ((Math.Pow(i + 1, 3) - 1) * ii_Factor_CM * ((Math.Pow(b, 2)) + 1));
                r = r + v_gen;
            }

            // double.ToString follows the current culture and can switch to exponent notation for
            // large sums, so separators or exponent characters may be among the characters scanned
            // below.
            rq = r.ToString().Trim();
            f_si = 0;
            f_no = 0;
            fin = rq.Length;

            for (i = 0; i < fin; i++)
            {
                // Each character of the sum goes through val_qui_D, and the truncated value
                // decides the even or odd count.
                Decimal v = new Lib_BELRELOR().val_qui_D(rq.Substring(i, 1));

                digito = (int)Math.Truncate(v);

                if (digito % 2 == 0) f_si++;
                else f_no++;
            }

            // Both counts come first, then the sum text, so the counts always survive the
            // 12-character cut below.
            rq = f_si.ToString().Trim() + f_no.ToString().Trim() + rq.Trim();

            if (rq.Length > 12)
                rq = rq.Substring(0, 12);

            key_ret = rq;
        }
        catch (Exception error)
        {
        }

        return key_ret;
    }

    /// <summary>
    /// Builds the expected key for a GBanca number and station: a two-character code derived from
    /// the number, the number itself and "L" are appended to a fixed prefix, and the result is then
    /// hashed by Genera_New_V5 with the date factor. Returns "" when Busca_Factor_CM reports -1.
    /// </summary>
    public string Busca_key(int ii_Gbanca, string ii_estacion)
    {
        string key = "";
        string cstr = "";
        string key_ret = "";
        double v_fm = 0;

        // n and n + 15 always differ in parity, so their product is even and the halving is exact.
        // Example: 11 × 26 / 2 = 143, which is cut to "14" below; 6 × 21 / 2 = 63 stays "63".
        cstr = Math.Truncate(((Decimal)(ii_Gbanca * (ii_Gbanca + 15) / new Decimal(2)))).ToString().Trim();

        if (cstr.Length > 2) cstr = cstr.Substring(0, 2);

        key = "KEY_PREFIX" + cstr;
        key = key + ii_Gbanca.ToString() + "L";

        // Only the last 12 characters are kept, so the derived code, the GBanca number and "L" are
        // the part that always survives.
        if (key.Length > 12) key = key.Substring(key.Length - 12, 12);

        v_fm = 0;
        v_fm = Busca_Factor_CM();

        // The factor is -1 when the clock checks fail; in that case no key is produced and the
        // empty key_ret is returned.
        if (v_fm > -1)
        {
            key = Genera_New_V5(ii_estacion, key, v_fm);
            key_ret = key;
        }

        return key_ret;
    }


    /// <summary>
    /// Checks a supplied key against the one Busca_key computes now, so the check depends on the
    /// current date factor and on the clock checks passing.
    /// </summary>
    public bool valida_key(int ii_Gbanca, string ii_estacion, string ii_Key)
    {
        string rtk = "";
        bool ret = false;

        rtk = Busca_key(ii_Gbanca, ii_estacion);

        // Only the supplied key is trimmed; the comparison is exact and case-sensitive.
        if (ii_Key.Trim() == rtk)
            ret = true;

        return ret;
    }


    /// <summary>
    /// Returns a date-based factor, or -1 when the local clock does not agree with the server to
    /// the hour, or when local time is not later than the date returned by LFecha_ULCM. When the
    /// date read succeeds, it also records a row in reg9209a with company, server time, that date
    /// and the machine name.
    /// </summary>
    public double Busca_Factor_CM()
    {
        DateTime fecha_s = new DateTime();
        DateTime fecha_l = new DateTime();
        bool exito;
        // f1 is the local time that all the later checks and the factor use.
        DateTime f1 = DateTime.Now;
        double v_fm = -1;

        f1 = DateTime.Now;
        fecha_s = f1;
        fecha_l = f1;

        // The server time replaces the local value that fecha_s was initialized with.
        fecha_s = Lee_Fecha_Servidor();

        exito = true;

        int i;

        string _MySQL = "";
        DataTable MyDataSet = new DataTable(Lee_DTName("DT01"));

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();
                // LFecha_ULCM runs with no parameters; only the first column of its first row is
                // read.
                _MySQL = " LFecha_ULCM ";

                OleDbCommand command = conn.CreateCommand();
                command.CommandText = _MySQL;
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(MyDataSet);
                long xcount = MyDataSet.Rows.Count;

                if (xcount < 1)
                    exito = false;

                // A DBNull value gives an empty ToString, so fecha_l keeps its starting value f1,
                // and the f1 <= fecha_l test below then returns -1.
                if (MyDataSet.Rows[0][0] != null && !String.IsNullOrEmpty(MyDataSet.Rows[0][0].ToString()))
                    fecha_l = DateTime.Parse(MyDataSet.Rows[0][0].ToString());


                // The same command object is reused. It had no parameters for the procedure call,
                // so the four added here line up with the four markers of the insert.
                if (exito)
                {
                    E_VGlobales vOpGlobales = LLena_EVGlobales();
                    _MySQL = "insert into reg9209a values (?,?,?,?)";

                    command.CommandText = _MySQL;
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, fecha_s.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    Agrega_Param_DB(command, fecha_l.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    Agrega_Param_DB(command, vOpGlobales.Maquina);
                    i = command.ExecuteNonQuery();
                }
            }
        }

        catch (Exception e)
        {
            exito = false;
        }

        // Local time and server time must fall within the same day and hour; otherwise the factor
        // is refused.
        if (f1.ToString("dd/MM/yyyy HH") != fecha_s.ToString("dd/MM/yyyy HH"))
        {
            return -1;
        }

        // If an exception stops the read before fecha_l is set, fecha_l still equals f1, so this
        // test also returns -1.
        if (f1 <= fecha_l)
        {
            return -1;
        }

        // The factor is the product of the day, the two-digit year and the month strings of the
        // local date, each converted by val_qui_D.
        v_fm = (double)((new Lib_BELRELOR().val_qui_D(f1.ToString("dd")) *
                        new Lib_BELRELOR().val_qui_D(f1.ToString("yy")) *
                        new Lib_BELRELOR().val_qui_D(f1.ToString("MM"))));
        return v_fm;
    }


    /// <summary>
    /// Returns the first item of ii_LReg9013e whose trimmed consorcio_a_9013e equals ii_Consorcio_a
    /// exactly, or a new empty E_reg9013e when none matches. The argument itself is not trimmed,
    /// and the comparison is case-sensitive.
    /// </summary>
    public E_reg9013e Busca_Consorcio_Local(string ii_Consorcio_a, List<E_reg9013e> ii_LReg9013e)
    {
        E_reg9013e veitem;

        veitem = new E_reg9013e();

        if (ii_LReg9013e.Count > 0)
            foreach (E_reg9013e item in ii_LReg9013e)
            {
                if (item.consorcio_a_9013e.Trim() == ii_Consorcio_a)
                    return item;
            }

        // An empty list and a list with no match both end here with a fresh instance rather than
        // null.
        return new E_reg9013e();
    }

    public string Inserta_9001a(ty_9001a ii_E9001a, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    // Any mode other than "a" or "m" leaves _MySQL empty; execution then fails and
                    // its error text is returned.
                    if (ii_mode == "a")
                    {
                        // The insert has no column list, so the values must follow the table's
                        // column order: company, key, description, status, creator, creation time,
                        // modifier and modification time, with both user slots filled by
                        // ii_usuario.
                        _MySQL = "insert into reg9001a values (?,?,?,?,?,GETDATE(),?,GETDATE())";
                        Agrega_Param_DB(command, MyCompania);
                        Agrega_Param_DB(command, ii_E9001a.responsable_9001a);
                        Agrega_Param_DB(command, ii_E9001a.descr_9001a);
                        Agrega_Param_DB(command, ii_E9001a.statu_9001a);
                        Agrega_Param_DB(command, ii_usuario);
                        Agrega_Param_DB(command, ii_usuario);
                    }
                    else
                        if (ii_mode == "m")
                        {
                            // The SET values are bound first and the WHERE keys (company, then
                            // responsable) last, matching the order of the markers.
                            _MySQL = "Update reg9001a  SET  descr_9001a = ?, statu_9001a = ?" +
           ", modifi_por_9001a = ?, fecha_mod_9001a = GETDATE() " +
                                  "WHERE compania_9001a = ? and  responsable_9001a = ?";
                            Agrega_Param_DB(command, ii_E9001a.descr_9001a);
                            Agrega_Param_DB(command, ii_E9001a.statu_9001a);
                            Agrega_Param_DB(command, ii_usuario);
                            Agrega_Param_DB(command, MyCompania);
                            Agrega_Param_DB(command, ii_E9001a.responsable_9001a);
                        }

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    // Commit runs only after a successful execution, and the "" return tells the
                    // caller the change is stored.
                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    // A throw from Commit lands here; after the rollback, control leaves the using
                    // block and reaches the fixed message below.
                    try { trans.Rollback(); }
                    catch (Exception q) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }


    /// <summary>
    /// Same add and update flow as Inserta_9001a, for reg9001b rows keyed by colector_9001b, which
    /// also carry a responsible party and a banca value.
    /// </summary>
    public string Inserta_9001b(ty_9001b ii_E9001b, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    if (ii_mode == "a")
                    {
                        // Values follow the table's column order: company, colector, description,
                        // responsible party, status, banca, creator, creation time, modifier and
                        // modification time.
                        _MySQL = "insert into reg9001b values (?,?,?,?,?,?,?,GETDATE(),?,GETDATE())";
                        Agrega_Param_DB(command, MyCompania);
                        Agrega_Param_DB(command, ii_E9001b.colector_9001b);
                        Agrega_Param_DB(command, ii_E9001b.descr_9001b);
                        Agrega_Param_DB(command, ii_E9001b.responsable_9001b);
                        Agrega_Param_DB(command, ii_E9001b.statu_9001b);
                        Agrega_Param_DB(command, ii_E9001b.banca_9001b);
                        Agrega_Param_DB(command, ii_usuario);
                        Agrega_Param_DB(command, ii_usuario);
                    }
                    else
                        if (ii_mode == "m")
                        {
                            // The four SET values and the modifier come first, then company and
                            // colector for the WHERE clause.
                            _MySQL = "Update reg9001b  SET  descr_9001b = ?, responsable_9001b = ?" +
           ", statu_9001b = ?, banca_9001b = ?" +
           ", modifi_por_9001b = ?, fecha_mod_9001b = GETDATE() " +
                                  "WHERE compania_9001b = ? and  colector_9001b = ?";
                            Agrega_Param_DB(command, ii_E9001b.descr_9001b);
                            Agrega_Param_DB(command, ii_E9001b.responsable_9001b);
                            Agrega_Param_DB(command, ii_E9001b.statu_9001b);
                            Agrega_Param_DB(command, ii_E9001b.banca_9001b);
                            Agrega_Param_DB(command, ii_usuario);
                            Agrega_Param_DB(command, MyCompania);
                            Agrega_Param_DB(command, ii_E9001b.colector_9001b);
                        }

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception q) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }


    /// <summary>
    /// Only mode "m" is handled: it updates the status and the modifier of a reg9224a supplier row.
    /// Any other mode leaves the command text empty, so execution fails and its message is
    /// returned.
    /// </summary>
    public string Inserta_9224a(ty_9224a ii_E9224a, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    if (ii_mode == "m")
                    {
                        _MySQL = "update reg9224a  SET  statu_9224a = ?" +
                                  ", modifi_por_9224a = ?, fecha_mod_9224a = GETDATE() " +
                                  "WHERE compania_9224a = ? and  proveedor_9224a = ?";
                        Agrega_Param_DB(command, ii_E9224a.statu_9224a);
                        Agrega_Param_DB(command, ii_usuario);
                        Agrega_Param_DB(command, MyCompania);
                        Agrega_Param_DB(command, ii_E9224a.proveedor_9224a);
                    }

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception q) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }


    /// <summary>
    /// Same add and update flow as Inserta_9001a, for reg9001c rows keyed by socio_9001c.
    /// </summary>
    public string Inserta_9001c(ty_9001c ii_E9001c, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    if (ii_mode == "a")
                    {
                        _MySQL = "insert into reg9001c values (?,?,?,?,?,GETDATE(),?,GETDATE())";
                        Agrega_Param_DB(command, MyCompania);
                        Agrega_Param_DB(command, ii_E9001c.socio_9001c);
                        Agrega_Param_DB(command, ii_E9001c.descr_9001c);
                        Agrega_Param_DB(command, ii_E9001c.statu_9001c);
                        Agrega_Param_DB(command, ii_usuario);
                        Agrega_Param_DB(command, ii_usuario);
                    }
                    else
                        if (ii_mode == "m")
                        {
                            _MySQL = "update reg9001c  SET  descr_9001c = ?, statu_9001c = ?" +
           ", modifi_por_9001c = ?, fecha_mod_9001c = GETDATE() " +
                                  "WHERE compania_9001c = ? and  socio_9001c = ?";
                            Agrega_Param_DB(command, ii_E9001c.descr_9001c);
                            Agrega_Param_DB(command, ii_E9001c.statu_9001c);
                            Agrega_Param_DB(command, ii_usuario);
                            Agrega_Param_DB(command, MyCompania);
                            Agrega_Param_DB(command, ii_E9001c.socio_9001c);
                        }

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception q) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }


    /// <summary>
    /// Records that a ticket has been deposited. It sets the ticket's status in reg9011, inserts
    /// the deposit through I9018 and advances the station's deposit sequence, returning "" on
    /// success or a message on failure. ii_mode is not read.
    /// </summary>
    public string Inserta_9018(ty_9018 ii_E9018, string ii_usuario, string ii_statu, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";
        string c_status = "D";
        int numero = -1;
        long s_sec_actual = -1;
        string s_descr_sec = "";
        DateTime fecha_9009 = new DateTime(1900, 1, 1);
        fecha_9009 = DateTime.Now;

        // The ticket status written is "R" when ii_statu is "B", and "D" in every other case.
        if (ii_statu == "B") c_status = "R";

        // int.Parse runs outside any try, so a non-numeric doc_depo_9018 throws to the caller
        // instead of returning a message.
        numero = int.Parse(ii_E9018.doc_depo_9018);

        if (numero < 1) return "Error Al Leer El Numero De Documento De Deposito";

        // Lee_Sec_Est_E fills s_sec_actual with the station's current value for the deposit
        // sequence; a false result stops before anything is written.
        if (!Lee_Sec_Est_E(ii_E9018.estacion_9018, ii_E9018.sec_depo_9018, ref s_sec_actual, ref s_descr_sec))
        {
            return "No Se Encontro Secuencia -> " + ii_E9018.sec_depo_9018 + " En Esta Estacion";
        }

        s_sec_actual++;

        // numero becomes the larger of the given document and the next sequence value. Example:
        // document 5 with current value 7 gives 8; document 10 with current value 7 keeps 10.
        if (numero < s_sec_actual)
            numero = int.Parse(s_sec_actual.ToString());

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    // The status update and the I9018 insert share one transaction, so a failure
                    // in either rolls back both.
                    _MySQL = " update reg9011  SET statu_9011 = ? WHERE compania_9011 = ? " +
						" and  estacion_9011 = ? " +
						" and  sec_ticket_9011 = ? " +
						" and  doc_ticket_9011 = ?";

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    Agrega_Param_DB(command, c_status);
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, ii_E9018.estacion_9018);
                    Agrega_Param_DB(command, ii_E9018.sec_ticket_9018);
                    Agrega_Param_DB(command, ii_E9018.doc_ticket_9018);
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    _MySQL = "EXEC I9018 ?,?,?,?,?,?,?,?,?,?,?,?,?";

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    // Clearing is required because the command is reused; without it, the five
                    // status-update values would be bound ahead of the thirteen new ones and shift
                    // every position.
                    command.Parameters.Clear();
                    // I9018 receives doc_depo_9018 as given, while the sequence below is advanced
                    // to numero, which can be larger.
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, ii_E9018.estacion_9018);
                    Agrega_Param_DB(command, ii_E9018.sec_depo_9018);
                    Agrega_Param_DB(command, ii_E9018.doc_depo_9018);
                    // The deposit date is sent twice, in slash-separated form without
                    // milliseconds.
                    Agrega_Param_DB(command, ii_E9018.fecha_9018.ToString("yyyy/MM/dd HH:mm:ss"));
                    Agrega_Param_DB(command, ii_E9018.tipo_doc_9018);
                    Agrega_Param_DB(command, ii_E9018.status_9018);
                    Agrega_Param_DB(command, ii_E9018.sec_ticket_9018);
                    Agrega_Param_DB(command, ii_E9018.doc_ticket_9018);
                    Agrega_Param_DB(command, ii_E9018.descr_9018);
                    Agrega_Param_DB(command, ii_E9018.valor_ganado_9018);
                    Agrega_Param_DB(command, ii_usuario);
                    Agrega_Param_DB(command, ii_E9018.fecha_9018.ToString("yyyy/MM/dd HH:mm:ss"));
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }

                    // Esc_sec_estacion_next opens its own connection and commits its own
                    // transaction, so the sequence write is committed before, and separately from,
                    // this transaction.
                    if (!Esc_sec_estacion_next(ii_E9018.estacion_9018, ii_E9018.sec_depo_9018, numero.ToString()))
                    {
                        return "No Pudo Actualizar El Numero De Secuencia -> " + ii_E9018.sec_depo_9018;
                    }

                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    // If the rollback itself throws, its full exception text is returned rather
                    // than a cleaned message.
                    try { trans.Rollback(); }
                    catch (Exception p) { return p.ToString(); }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        // Reached only when the inner catch rolled back successfully.
        _MyMessaje = "@01#MSG#No Actualizo El Deposito%";
        return _MyMessaje;
    }
	
    /// <summary>
    /// Writes a reg9215 message record through procedure I9215, or U9215 when ii_mode is "m"; any
    /// other mode inserts. The result uses the same "", error-text or fixed-message convention as
    /// the other writers.
    /// </summary>
    public string Inserta_9215(ty_9215 ii_E9215, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";
        string clase = "I9215";

        if (ii_mode == "m")
        {
            clase = "U9215";
        }

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    // The procedure name is built from clase, and the eight markers are bound in
                    // the order below.
                    _MySQL = " " + clase + " ?,?,?,?,?,?,?,?";

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, ii_E9215.estacion_9215);
                    Agrega_Param_DB(command, ii_E9215.tipo_msg_9215);
                    // The date is sent as text with milliseconds, in yyyy-MM-dd form.
                    Agrega_Param_DB(command, ii_E9215.fecha_9215.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    Agrega_Param_DB(command, ii_E9215.realizacion_9215);
                    Agrega_Param_DB(command, ii_E9215.descr_9215);
                    Agrega_Param_DB(command, ii_E9215.repuesta_9215);
                    Agrega_Param_DB(command, ii_usuario);
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }
                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception p) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }
	
    /// <summary>
    /// Writes a reg9217 message record through I9217, or U9217 when ii_mode is "m", with the same
    /// result convention as Inserta_9215.
    /// </summary>
    public string Inserta_9217(ty_9217 ii_E9217, string ii_usuario, string ii_mode)
    {
        bool exito = false;
        string _MyMessaje = "";
        long f_record = 0;
        string _MySQL = "";
        string clase = "I9217";

        if (ii_mode == "m")
        {
            clase = "U9217";
        }

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();

                OleDbTransaction trans = conn.BeginTransaction();
                OleDbCommand command = conn.CreateCommand();
                command.Transaction = trans;

                try
                {
                    // Seven markers; here the date is bound second, before the station, unlike in
                    // Inserta_9215.
                    _MySQL = " " + clase + " ?,?,?,?,?,?,?";

                    f_record = 0;
                    exito = false;
                    command.CommandText = _MySQL;
                    Agrega_Param_DB(command, MyCompania);
                    Agrega_Param_DB(command, ii_E9217.fecha_9217.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    Agrega_Param_DB(command, ii_E9217.estacion_9217);
                    Agrega_Param_DB(command, ii_E9217.tipo_msg_9217);
                    Agrega_Param_DB(command, ii_E9217.dirigido_a_9217);
                    Agrega_Param_DB(command, ii_E9217.descr_9217);
                    Agrega_Param_DB(command, ii_usuario);
                    try
                    {
                        f_record = command.ExecuteNonQuery();
                    }
                    catch (Exception g)
                    {
                        try { trans.Rollback(); }
                        catch (Exception p) { }
                        _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(g.Message.ToString());
                        return _MyMessaje;
                    }
                    trans.Commit();
                    return "";
                }
                catch (Exception m)
                {
                    try { trans.Rollback(); }
                    catch (Exception p) { }
                }
            }
        }

        catch (Exception e)
        {
            _MyMessaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message.ToString());
            return _MyMessaje;
        }

        _MyMessaje = "@01#MSG#No Actualizo la secuencia%";
        return _MyMessaje;
    }
	
    /// <summary>
    /// Returns the upper-cased, trimmed description for a message type in reg9203, or "" for empty
    /// input, no match or any exception.
    /// </summary>
    public string Lee_Descr_9203(string ii_Campo)
    {
        Lib_BELRELOR funciones;
        string _MySQL;
        string M_Tablereg;
        DataTable MyDataSet;

        // An empty code returns at once, without opening a connection.
        if (ii_Campo == "") return "";

        funciones = new Lib_BELRELOR();
        _MySQL = "";
        M_Tablereg = Lee_DTName("");
        MyDataSet = new DataTable("DT01" + M_Tablereg);

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();
                _MySQL = " Select descr_9203 from reg9203 " +
                        " where compania_9203 = ?" +
                        " and  tipo_msg_9203 = ?";


                OleDbCommand command = conn.CreateCommand();
                command.CommandText = _MySQL;
                Agrega_Param_DB(command, MyCompania);
                Agrega_Param_DB(command, ii_Campo);
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(MyDataSet);
            }

            // The DataTable was filled in memory, so reading it after the connection has been
            // disposed works.
            long xcount = MyDataSet.Rows.Count;

            if (xcount > 0)
            {
                // The loop returns on its first pass, so only the first row's description is ever
                // used.
                for (var i = 0; i < xcount; i++)
                {
                    return MyDataSet.Rows[i]["descr_9203"].ToString().ToUpper().Trim();
                }
            }
            else
                return "";
        }

        catch (Exception error) { }

        return "";
    }
    
    /// <summary>
    /// Returns the upper-cased, trimmed description for a loteria_9007 code in reg9007, following
    /// the same path and empty-result rules as Lee_Descr_9203.
    /// </summary>
    public string Lee_Descr_9007(string ii_Campo)
    {
        Lib_BELRELOR funciones;
        string _MySQL;
        string M_Tablereg;
        DataTable MyDataSet;

        if (ii_Campo == "") return "";

        funciones = new Lib_BELRELOR();
        _MySQL = "";
        M_Tablereg = Lee_DTName("");
        MyDataSet = new DataTable("DT01" + M_Tablereg);

        try
        {
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
            {
                conn.Open();
                _MySQL = " Select descr_9007 from reg9007 " +
                        " where compania_9007 = ?" +
                        " and  loteria_9007 = ?";

                OleDbCommand command = conn.CreateCommand();
                command.CommandText = _MySQL;
                Agrega_Param_DB(command, MyCompania);
                Agrega_Param_DB(command, ii_Campo);
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(MyDataSet);
            }

            long xcount = MyDataSet.Rows.Count;

            if (xcount > 0)
            {
                for (var i = 0; i < xcount; i++)
                {
                    return MyDataSet.Rows[i]["descr_9007"].ToString().ToUpper().Trim();
                }
            }
            else
                return "";
        }

        catch (Exception error) { }

        return "";
    }

    /// <summary>
    /// Appends one positional parameter. OLE DB ignores the "?" name and binds by the order in
    /// which parameters were added.
    /// </summary>
    private void Agrega_Param_DB(OleDbCommand command, object valor)
    {
        // A null value is sent as an empty string rather than as a database null.
        command.Parameters.AddWithValue("?", valor ?? "");
    }
  }
}
