/*
 * Reads and rewrites a user's station and bank-group assignments, and supplies lookups and report
 * rows for lotteries, tickets and annulment reasons. All of it runs against one OLE DB database
 * reached through MyConnectionString_01, and most queries are scoped by the shared MyCompania
 * value. The readers open a fresh connection, fill a DataTable through a positional-parameter
 * command, and map rows to typed objects or single values; any exception becomes null, false, 0,
 * -1 or an empty string. The station and bank-group listings mark each row with "X" through a
 * per-row existence check, and the matching Insert methods replace a user's whole set by deleting
 * and reinserting inside one transaction. Insert_r001 depends on Delete_r001 running first and
 * succeeding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX {
    public partial class CNL_DB {

    /// <summary>
    /// Builds the list of stations a user can be assigned, each flagged with whether it is already
    /// assigned. Returns null when the user is the empty string, when no station matches, or when
    /// anything throws, so callers cannot tell an error from an empty result. A null user is not
    /// rejected here; it is bound as an empty string in the query.
    /// </summary>
    public List<ty_EReg0121> Lee_Asignacion_Estacion_Colector (Boolean solo_colector,
                                                            string ii_Usuario)
    {
        if (ii_Usuario == "") {
            return null;
        }

        Lib_BELRELOR lib_BELRELOR = new Lib_BELRELOR();

        string strsql = "";
        String DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open ();

                // solo_colector limits the join to the responsable_9001d column. Otherwise a row
                // also matches when the user's responsible equals responsable_p_9001d, so the
                // second query returns every row the first does and possibly more.
                if (solo_colector) {
                    strsql = " select estacion_9005, descr_9005 " +
                             " from reg0202, reg9001d, reg9003, reg9005 " +
                             " where compania_9005 = compania_9003 and " +
                             " banca_9005 = banca_9003 and " +
                             " compania_9001d = compania_9003 and " +
                             " responsable_9001d = responsable_c_9003 and " +
                             " compania_0202 = compania_9001d and " +
                             " responsable_0202 = responsable_9001d and " +
                             " usuario_0202 = ?" + " order by estacion_9005 ";
                } else {
                    strsql = " select estacion_9005, descr_9005 " +
                             " from reg0202, reg9001d, reg9003, reg9005 " +
                             " where compania_9005 = compania_9003 and " +
                             " banca_9005 = banca_9003 and " +
                             " compania_9001d = compania_9003 and " +
                             " responsable_9001d = responsable_c_9003 and " +
                             " ((compania_0202 = compania_9001d and " +
                             "   responsable_0202 = responsable_p_9001d) or " +
                             " (compania_0202 = compania_9001d and " +
                             "  responsable_0202 = responsable_9001d)) and " +
                             " usuario_0202 = ?" + " order by estacion_9005 ";
                }

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                // OLE DB binds "?" markers by position, not by name, so the order of the
                // AddWithValue calls must match the order of the markers in the SQL text.
                sql_cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            // Rows are counted after the using block has closed the connection; the filled
            // DataTable keeps its rows in memory.
            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return null;
            }

            var LEReg0121 = new List<ty_EReg0121>();
            ty_EReg0121 ty_EReg0121 = null;

            for (int i=0; i < xrow; i++) {
                ty_EReg0121 = new ty_EReg0121();

                // The user is stored trimmed and upper-cased on every row, while the raw
                // ii_Usuario value is what goes to the existence check below.
                ty_EReg0121.usuario_0121 = ii_Usuario.ToString().Trim().ToUpper();
                ty_EReg0121.estacion_0121 = dt.Rows[i]["estacion_9005"].ToString().ToUpper().Trim();
                ty_EReg0121.descr_9005 = dt.Rows[i]["descr_9005"].ToString().ToUpper().Trim();

                // The existence check takes the station first and the user second, the reverse of
                // Existe_Asignacion_GrupoBanca_Usuario. It gets the untrimmed column value rather
                // than the normalized estacion_0121.
                if (Existe_Asignacion_Estacion_Colector(dt.Rows[i]["estacion_9005"].ToString(), ii_Usuario)) {
                    ty_EReg0121.Acceso = "X";
                } else {
                    ty_EReg0121.Acceso = "";
                }

                LEReg0121.Add (ty_EReg0121);
            }

            return LEReg0121;
        } catch (Exception) { }

        return null;
    }

    /// <summary>
    /// Replaces every REG0121 row of one user with the given list inside one transaction, so the
    /// delete and the inserts take effect together. The user whose rows are deleted is taken from
    /// the first element, so every element is expected to carry the same usuario_0121. An empty or
    /// null list throws at that index, and the outer handler answers with a rollback and false.
    /// ii_usuario is recorded on each row as the one who made the change.
    /// </summary>
    public Boolean Insert_reg0121 (List<ty_EReg0121> ii_AEstColector,
                                   String ii_usuario)
    {
        DateTime myDateTime = System.DateTime.Now;
        string adate_str = "";
        // One timestamp is taken before the loop, so every inserted row carries the same value,
        // formatted year/month/day then hour:minute:second on a 24-hour clock.
        adate_str = myDateTime.ToString("yyyy/MM/dd HH:mm:ss");
        // Constant written into the second column of every inserted REG0121 row.
        string forma = "BNL";
        
        try {
            Int64 xerrores_db = 0;
            string strsql = "";

            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();
                var cmd = sql_cnn.BeginTransaction();
                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.Transaction = cmd;

                try{
                    //Borra De la Tabla REG0121 los datos del Usuario
                    strsql = " DELETE REG0121 WHERE USUARIO_0121=?";
                    xerrores_db = 0;

                    sql_cmd.CommandText = strsql;
                    // This parameter stays on the command after the delete. The loop clears it
                    // before adding the insert's six values; otherwise the insert would bind
                    // seven.
                    sql_cmd.Parameters.AddWithValue("?", ii_AEstColector[0].usuario_0121 ?? "");

                    try {
                        xerrores_db = sql_cmd.ExecuteNonQuery();
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                            return false;
                        } catch (Exception) {}
                    }

                    //Inserta Los nuevos registros en la tabla reg0121
                    foreach (ty_EReg0121 x0121 in ii_AEstColector) { 					

                        // Values follow the table's column order: company, the "BNL" form,
                        // assigned user, station, acting user, timestamp.
                        strsql = " INSERT INTO REG0121 VALUES(?,?,?,?,?,?)";

                        xerrores_db = 0;

                        sql_cmd.CommandText = strsql;
                        sql_cmd.Parameters.Clear();
                        sql_cmd.Parameters.AddWithValue("?", MyCompania.ToString());
                        sql_cmd.Parameters.AddWithValue("?", forma);
                        sql_cmd.Parameters.AddWithValue("?", x0121.usuario_0121 ?? "");
                        sql_cmd.Parameters.AddWithValue("?", x0121.estacion_0121 ?? "");
                        sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        sql_cmd.Parameters.AddWithValue("?", adate_str);

                        try {
                            xerrores_db = sql_cmd.ExecuteNonQuery();
                        } catch (Exception) {
                            try {
                                cmd.Rollback();
                                return false;
                            } catch (Exception) {}
                        }
                    }

                    // A single commit after the loop makes the delete and all inserts take effect
                    // together.
                    cmd.Commit ();

                    return true;
                } catch (Exception) {
                    try {
                        cmd.Rollback();
                    } catch (Exception) {}
                    return false;
                
                }
            }
        } catch (Exception) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Removes every REG0121 row for one user in its own transaction and returns true only after a
    /// successful commit. On failure it rolls back and returns false; if even the rollback throws,
    /// control falls through the catch blocks to the final return false. A null user is bound as an
    /// empty string, so it matches only rows whose user column equals an empty string.
    /// </summary>
    public Boolean Delete_Reg0121(String ii_usuario) {
        try {
            Int64 xerrores_db = 0;
            string strsql = "";

            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();
                var cmd = sql_cnn.BeginTransaction();
                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.Transaction = cmd;

                try{
                    //Borra De la Tabla REG0121 los datos del Usuario
                    strsql = " DELETE REG0121 WHERE USUARIO_0121=?";
                    xerrores_db = 0;

                    sql_cmd.CommandText = strsql;
                    sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");

                    try {
                        xerrores_db = sql_cmd.ExecuteNonQuery();
                        cmd.Commit ();
                        return true;
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                            return false;
                        } catch (Exception) {}
                    }
                } catch (Exception) {
                    try {
                        cmd.Rollback();
                    } catch (Exception) {}
                
                }
            }
        } catch (Exception) {
            return false;
        }

        return false;
    }

    /// <summary>
    /// Lists the current company's bank groups whose code matches a LIKE pattern, returning code,
    /// description and status upper-cased and trimmed. The pattern is passed unchanged, so the
    /// caller supplies any wildcard: "A%" returns every group starting with A, while a pattern
    /// without % or _ behaves like an equality test. Returns null for an empty pattern, no matches
    /// or an error.
    /// </summary>
    public List<EGrupoBanca> Lee_Grupo_Banca (string ii_Campo)
    {
        if (ii_Campo == "") {
            return null;
        }

        Lib_BELRELOR lib_BELRELOR = new Lib_BELRELOR();
        string strsql = "";
        string Campo = ii_Campo;

        string DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql =  " Select grupo_banca_9001,descr_9001,statu_9001 " +
                            " from reg9001 " +
                            " where compania_9001 = ? and " +
                            "       grupo_banca_9001 like ?";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", Campo ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return null;
            }

            var LEReg = new List<EGrupoBanca>();
            EGrupoBanca Reg = null;

            for (int i=0; i < xrow; i++) {
                Reg = new EGrupoBanca();

				Reg.grupo_banca_9001 = dt.Rows[i]["grupo_banca_9001"].ToString().ToUpper().Trim();
                Reg.descr_9001       = dt.Rows[i]["descr_9001"].ToString().ToUpper().Trim();
                Reg.statu_9001       = dt.Rows[i]["statu_9001"].ToString().ToUpper().Trim();

                LEReg.Add (Reg);
            }

            return LEReg;
        } catch (Exception) { }

        return null;
    }

    /// <summary>
    /// Lists the bank groups of the company in which the user appears in reg0100, flagging each one
    /// the user already holds in reg0114. The join matches reg9001 to reg0100 only on company, so
    /// every group of the user's company is listed. Returns null for an empty user, no rows or an
    /// error.
    /// </summary>
    public List<ty_EReg0114> Lee_Asignacion_GrupoBanca_Usuario (string ii_Usuario)
    {
        if (ii_Usuario == "") {
            return null;
        }

        Lib_BELRELOR lib_BELRELOR = new Lib_BELRELOR();
        string strsql = "";
        String DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql = "  select usuario_0100,grupo_banca_9001,descr_9001 " +
                         "    from reg0100,reg9001 " +
                         "  where compania_0100 = compania_9001 and " +
                         "        usuario_0100 = ?" +
                         " order by usuario_0100 ";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return null;
            }

            var LEReg0114 = new List<ty_EReg0114>();
            ty_EReg0114 ty_EReg0114 = null;

            for (int i=0; i < xrow; i++) {
                ty_EReg0114 = new ty_EReg0114();

                ty_EReg0114.usuario_0114       = ii_Usuario.ToString().Trim().ToUpper();
                ty_EReg0114.grupo_banca_0114  = dt.Rows[i]["grupo_banca_9001"].ToString().ToUpper().Trim();
                ty_EReg0114.descr_9001         = dt.Rows[i]["descr_9001"].ToString().ToUpper().Trim();

                // Each row triggers its own query in Existe_Asignacion_GrupoBanca_Usuario, which
                // opens a separate connection, so the cost grows with the number of groups.
                if (Existe_Asignacion_GrupoBanca_Usuario (ii_Usuario, dt.Rows[i]["grupo_banca_9001"].ToString())) {
                    ty_EReg0114.Acceso = "X";
                } else {
                    ty_EReg0114.Acceso = "";
                }

                LEReg0114.Add (ty_EReg0114);
            }

            return LEReg0114;
        } catch (Exception) { }

        return null;
    }

    /// <summary>
    /// Reports whether reg0114 holds at least one row for this user and bank group; the query does
    /// not filter by company. A database error also yields false, so the caller sees "not assigned"
    /// rather than a failure.
    /// </summary>
    public Boolean Existe_Asignacion_GrupoBanca_Usuario (string usuario, string grupoBanca)
    {
        Lib_BELRELOR lib_BELRELOR = new Lib_BELRELOR();
        String strsql = "";
        String DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql = " select *  " +
                         " from reg0114  " +
                         " where   " +
                         " usuario_0114 = ? and " +
                         " grupo_banca_0114 = ?";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", usuario ?? "");
                sql_cmd.Parameters.AddWithValue("?", grupoBanca ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return false;
            } else {
                return true;
            }
        } catch (Exception) { }

        return false;
    }

    /// <summary>
    /// Same replace pattern as Insert_reg0121, applied to REG0114. It deletes the user taken from
    /// the first element, then inserts company, assigned user, bank group, acting user and
    /// timestamp for each element, and commits once. Unlike Insert_reg0121, a failing delete is not
    /// caught on its own; it falls to the final handler, which rolls back and returns false.
    /// </summary>
    public Boolean Insert_reg0114 (List<ty_EReg0114> ii_LEReg0114,
                                   String ii_usuario)
    {
        DateTime myDateTime = System.DateTime.Now;
        string adate_str = "";
        adate_str = myDateTime.ToString("yyyy/MM/dd HH:mm:ss");
        
        try {
            Int64 xerrores_db = 0;
            string strsql = "";

            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();
                var cmd = sql_cnn.BeginTransaction ();
                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.Transaction = cmd;

                try {
                    //Borra De la Tabla REG0114 los datos del Usuario
                    strsql = " DELETE REG0114 WHERE USUARIO_0114=?";
                    sql_cmd.CommandText = strsql;
                    sql_cmd.Parameters.AddWithValue("?", ii_LEReg0114[0].usuario_0114 ?? "");
                    xerrores_db = sql_cmd.ExecuteNonQuery();

                    foreach (ty_EReg0114 x0114 in ii_LEReg0114) {
                        strsql = " INSERT INTO REG0114 VALUES(?,?,?,?,?)";

                        xerrores_db = 0;

                        sql_cmd.CommandText = strsql;
                        // Clearing drops the delete's single parameter, so the insert binds
                        // exactly its five values.
                        sql_cmd.Parameters.Clear();
                        sql_cmd.Parameters.AddWithValue("?", MyCompania.ToString());
                        sql_cmd.Parameters.AddWithValue("?", x0114.usuario_0114 ?? "");
                        sql_cmd.Parameters.AddWithValue("?", x0114.grupo_banca_0114 ?? "");
                        sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        sql_cmd.Parameters.AddWithValue("?", adate_str);

                        try {
                            xerrores_db = sql_cmd.ExecuteNonQuery();
                        } catch (Exception) {
                            try {
                                cmd.Rollback();
                                return false;
                            } catch (Exception) {}
                        }
                    }

                    cmd.Commit ();

                    return true;
                } catch (Exception) {
                    try {
                        cmd.Rollback();
                    } catch (Exception) {}
                    return false;
                
                }
            }
        } catch (Exception) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Removes all REG0114 rows of one user, with the same commit, rollback and
    /// fall-through-to-false handling as Delete_Reg0121.
    /// </summary>
    public Boolean Delete_Reg0114 (String ii_usuario)
    {
        try {
            Int64 xerrores_db = 0;
            string strsql = "";

            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();
                var cmd = sql_cnn.BeginTransaction();
                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.Transaction = cmd;

                try {
                    //Borra De la Tabla REG0114 los datos del Usuario
                    strsql = " DELETE REG0114 WHERE USUARIO_0114=?";
                    xerrores_db = 0;

                    sql_cmd.CommandText = strsql;
                    sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");

                    try {
                        xerrores_db = sql_cmd.ExecuteNonQuery();
                        cmd.Commit ();
                        return true;
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                            return false;
                        } catch (Exception) {}
                    }
                } catch (Exception) {
                    try {
                        cmd.Rollback();
                    } catch (Exception) {}
                
                }
            }
        } catch (Exception) {
            return false;
        }

        return false;
    }

    /// <summary>
    /// Tells whether the draw number stored for the lottery's group has reached a given number.
    /// Only the first returned row is read, and the query sets no order. Example: a stored value of
    /// 150 gives true for ii_NSorteo 150 or 149 and false for 151. No row, a non-numeric value or
    /// any error gives false.
    /// </summary>
    public Boolean Chequea_If_Paso_NSorteo (string ii_GLoteria,
                                            int ii_NSorteo)
    {
        string strsql = "";

        string DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql =  " select n_sorteo_9007k " +
                            " from reg9007, reg9007k " +
                            " where compania_9007 = compania_9007k " +
                            " and   grupo_9007 = grupo_9007k " +
                            " and   compania_9007k = ? and " +
                            "       loteria_9007   = ?";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_GLoteria ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return false;
            }
            
            // int.Parse throws on a NULL column, whose text is empty, or on non-numeric text; the
            // catch then turns that into false.
            int sorteo = int.Parse(dt.Rows[0]["n_sorteo_9007k"].ToString());

            if (sorteo >= ii_NSorteo){
                return true;
            }
        } catch (Exception) { }

        return false;
    }

    /// <summary>
    /// Looks up a lottery's closing time for today's weekday, limited to rows with a non-empty
    /// loteria_a_9007g. The weekday comes from DATEPART(DW, GETDATE()) on the database server, so
    /// it follows the server clock and its first-day-of-week setting, not the client's. On a match
    /// the time is written to the ref argument as the column's text and true is returned. With no
    /// row or on error the argument is left unchanged and false is returned.
    /// </summary>
    public Boolean lee_Hora_Cierre_Lot_Tarde(string ii_Loteria, ref string rr_Hora_Cierre_9007g)
    {
        string strsql = "";

        string DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql = " select hora_cierre_9007g " +
                            " from reg9007g " +
                            " where compania_9007g = ? and " +
                            " loteria_9007g = ? and " +
                            " loteria_a_9007g <> '' and " +
                            " dia_semana_9007g = " +
                            " DATEPART(DW, GETDATE()) ";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return false;
            }

          
            // Every pass reads row 0, so the result is the first row's value whatever the row
            // count.
            for (int i=0; i < xrow; i++) {
				rr_Hora_Cierre_9007g = dt.Rows[0]["hora_cierre_9007g"].ToString();
			}

            return true;
        } catch (Exception) { }

        return false;
    }

    /// <summary>
    /// Returns the company's dia_vence_art_00NL value times 60; for example, 5 becomes 300. Returns
    /// 0 when the company has no row or the value cannot be parsed, so 0 also stands for "not
    /// available".
    /// </summary>
    public int lee_MyTiempoAnular()
    {
        string strsql = "";

        string DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql =  " select dia_vence_art_00NL " +
                            " from reg00NL " +
                            " where compania_00NL =  ?";
                            

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return 0;
            }

            // The loop returns on its first pass and reads only row 0.
            for (int r=0; r < xrow; r++) {				
				return (int.Parse(dt.Rows[0]["dia_vence_art_00NL"].ToString()) * 60);
			}
        } catch (Exception) { }

        return 0;
    }

    /// <summary>
    /// Runs the LLoteriaDTicket_9014 procedure with company, station, sequence and document, and
    /// returns the trimmed loteria_9014 of the first row. An empty string comes back both when no
    /// ticket matches and when the call fails.
    /// </summary>
    public string lee_loteria_ticket_9014(string ii_Estacion, string ii_Secuencia, string ii_Documento)
    {
        string loteria = "";

        DataTable dt = new DataTable(Lee_DTName("DT01"));
        Int64 xrow = 0;

        string strsql = "LLoteriaDTicket_9014 ?,?,?,?";

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                var sql_cmd = sql_cnn.CreateCommand();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Estacion ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Secuencia ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Documento ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);

                xrow = dt.Rows.Count;

                if (xrow <= 0) {
                    return loteria;
                }

                loteria = dt.Rows[0]["loteria_9014"].ToString().Trim();

                return loteria;
            }
        } catch (Exception) { }    

        return loteria;
    }

    /// <summary>
    /// Same lookup through LSorteo_Ticket, returning n_sorteo_9014 of the first row as an int. -1
    /// marks no row, a non-numeric value or an error.
    /// </summary>
    public int lee_NSorteo_Ticket(string ii_Estacion, string ii_Secuencia, string ii_Documento)
    {
        int sorteo = -1;

        DataTable dt = new DataTable(Lee_DTName("DT01"));
        Int64 xrow = 0;

        string strsql = "LSorteo_Ticket ?,?,?,?";

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                var sql_cmd = sql_cnn.CreateCommand();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Estacion ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Secuencia ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Documento ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);

                xrow = dt.Rows.Count;

                if (xrow <= 0) {
                    return sorteo;
                }

                sorteo = int.Parse(dt.Rows[0]["n_sorteo_9014"].ToString());

                return sorteo;
            }
        } catch (Exception) { }    

        return sorteo;
    }

    /// <summary>
    /// Reports whether the lottery's group has a positive interval in reg9007b and, if so, stores
    /// it in rr_Intervalor. Because the query keeps only intervalo_9007b &gt; 0, a true result
    /// comes with a positive value such as 15. A false result leaves rr_Intervalor unchanged.
    /// </summary>
    public Boolean lee_If_Lot_Automatica(string ii_Loteria, ref int rr_Intervalor)
    {
        string strsql = "";

        DataTable dt = new DataTable(Lee_DTName("DT01"));

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql = " select intervalo_9007b " +
                            " from reg9007, reg9007b " +
                            " where compania_9007b = compania_9007 " +
                            " and   grupo_9007b = grupo_9007 " +
                            " and   compania_9007 = ? and " +
                            "       loteria_9007  = ? and" +
                            "       intervalo_9007b > 0 ";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);
            }

            long xrow = dt.Rows.Count;

            if (xrow <= 0) {
                return false;
            }

            rr_Intervalor = int.Parse(dt.Rows[0]["intervalo_9007b"].ToString());

            return true;
            
        } catch (Exception) { }

        return false;
    }

    /// <summary>
    /// Lists the company's annulment reasons from the LMotAnulaT procedure. Reason code,
    /// description and group are trimmed but kept in their stored case. Returns null, not an empty
    /// list, when the procedure returns no rows or fails.
    /// </summary>
    public List<ty_E9206> Lee_Motivo_Anulacion ()
    {
        string strsql = "";
        String DT_name = Lee_DTName("");

        DataTable dt = new DataTable("DT01" + DT_name);

        // The list is created before the query but is returned only when at least one row was
        // read.
        List<ty_E9206> LEReg9206 = new List<ty_E9206>();

        try {
            ty_E9206 ty_E9206;

            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                strsql = "exec LMotAnulaT ?";

                var sql_cmd = sql_cnn.CreateCommand ();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);

                long xrow = dt.Rows.Count;

                if (xrow <= 0) {
                    return null;
                }

                for (int r=0; r < xrow; r++) {
                    ty_E9206 = new ty_E9206();

                    ty_E9206.motivo_anula_9206 = dt.Rows[r]["motivo_anula_9206"].ToString().Trim();
                    ty_E9206.descr_9206 = dt.Rows[r]["descr_9206"].ToString().Trim();
                    ty_E9206.grupo_9206 = dt.Rows[r]["grupo_9206"].ToString().Trim();

                    LEReg9206.Add(ty_E9206);
                }

                return LEReg9206;
            }
        } catch (Exception) {}

        return null;
    }

    /// <summary>
    /// Stores one reg_r001 row holding a user's query text and date range, after Delete_r001 has
    /// cleared that user's earlier data. The cleanup runs on its own connection and commits before
    /// this insert starts, so the two are separate transactions. If the cleanup reports false,
    /// nothing is inserted and false is returned.
    /// </summary>
    public Boolean Insert_r001 (string ii_query,
                                DateTime ii_fecha_ini,
                                DateTime ii_fecha_fin,
                                string ii_usuario) {
        Int64 errores_db = 0;
        string comando = "";
        DateTime myDateTime = System.DateTime.Now;
        string adate_str = "";

        adate_str = myDateTime.ToString("yyyy/MM/dd HH:mm:ss");

        try {
            // Delete_r001 catches its own errors and returns false, so this check also covers a
            // failed cleanup.
            if (Delete_r001(ii_usuario)) {
                using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                    try {
                        sql_cnn.Open();
                        var cmd = sql_cnn.BeginTransaction();
                        var sql_cmd = sql_cnn.CreateCommand ();
                        sql_cmd.Transaction = cmd;

                        comando = "insert into reg_r001 values (?,?,?,?,?,?,?)";
                        errores_db = 0;

                        sql_cmd.CommandText = comando;
                        sql_cmd.Parameters.AddWithValue("?", MyCompania.ToString());
                        sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        // Dates are bound as year/month/day strings with no time part, so the
                        // range is kept at day precision. The user is bound twice, in the second
                        // and sixth columns.
                        sql_cmd.Parameters.AddWithValue("?", ii_fecha_ini.ToString("yyyy/MM/dd"));
                        sql_cmd.Parameters.AddWithValue("?", ii_fecha_fin.ToString("yyyy/MM/dd"));
                        sql_cmd.Parameters.AddWithValue("?", ii_query ?? "");
                        sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        sql_cmd.Parameters.AddWithValue("?", adate_str);

                        try {
                            errores_db = sql_cmd.ExecuteNonQuery();
                            // The commit sits in the same try as the insert, so a commit failure
                            // also triggers the rollback attempt and returns false.
                            cmd.Commit ();

                            return true;
                        } catch (Exception) {
                            try {
                                cmd.Rollback();
                            } catch (Exception) {}

                            return false;
                        }
                    } catch (Exception) {
                        return false; 
                    }
                }
            }

            return false;
        } catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// Calls the Limpia_r001 procedure for the company and user inside a transaction and returns
    /// true only after the commit. The company comes from Lee_MyCompania() rather than the
    /// MyCompania field used elsewhere in this class. Any open, execute or commit failure returns
    /// false.
    /// </summary>
    public Boolean Delete_r001 (
                                string ii_usuario) {
        Int64 errores_db = 0;
        string comando = "";
        int xTimeOutxTipo = Lee_conf_TimeOutXTipo("BTT");

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                try {
                    sql_cnn.Open();
                    var cmd = sql_cnn.BeginTransaction();
                    var sql_cmd = sql_cnn.CreateCommand ();
                    sql_cmd.Transaction = cmd;

                    comando = "Limpia_r001 ?,?";

                    // The configured timeout for type "BTT" replaces the command's timeout only
                    // when larger than MyTimeOut_Defect. For example, 300 against a default of 30
                    // sets 300, while 20 leaves the command's own timeout.
                    if (xTimeOutxTipo > MyTimeOut_Defect) sql_cmd.CommandTimeout = xTimeOutxTipo;

                    errores_db = 0;

                    sql_cmd.CommandText = comando;
                    sql_cmd.Parameters.AddWithValue("?", Lee_MyCompania () ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_usuario ?? "");

                    try {
                        errores_db = sql_cmd.ExecuteNonQuery();
                        cmd.Commit ();

                        return true;
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                        } catch (Exception) {}

                        return false;
                    }
                } catch (Exception) {
                    return false; 
                }
            }
        } catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// Runs LValorGanaXEst for a station and a date range passed as strings, and returns the first
    /// column of the first row as a decimal. Returns 0 on no row, on a NULL result (its text is
    /// empty and decimal.Parse rejects it) or on any error, so a real total of zero and a failure
    /// look the same. decimal.Parse uses the current culture, so the returned text must use its
    /// decimal separator.
    /// </summary>
    public decimal lee_total_ticket_ganaXEst_hoy (string ii_estacion,
                                                  string ii_fecha_ini,
                                                  string ii_fecha_fin)
    {
        DataTable dt = new DataTable(Lee_DTName("DT01"));
        Int64 xrow = 0;

        string strsql = " LValorGanaXEst ?,?,?,?";
        decimal valor;
        valor = 0;

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                var sql_cmd = sql_cnn.CreateCommand();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);

                xrow = dt.Rows.Count;

                if (xrow <= 0) {
                    return 0;
                }


                valor = decimal.Parse(dt.Rows[0][0].ToString());
                return valor;
            }
        } catch (Exception) { }    

        return 0;
    }

    /// <summary>
    /// Inserts one reg_r001d summary row per call in its own transaction. The values are, in order:
    /// company, machine, the given date text, station, ticket count, ticket value, winnings and
    /// profit. Strings fall back to empty when null, and the numeric fields are bound as their own
    /// types. Returns false on an open, insert or commit failure.
    /// </summary>
    public Boolean Insert_reg_r001d (ty_Er001d ii_Er001d, string fecha_act) {
        Int64 errores_db = 0;
        string comando = "";

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                try {
                    sql_cnn.Open();
                    var cmd = sql_cnn.BeginTransaction();
                    var sql_cmd = sql_cnn.CreateCommand ();
                    sql_cmd.Transaction = cmd;

                    comando = "insert into reg_r001d values (?,?,?,?,?,?,?,?)";
                    errores_db = 0;

                    sql_cmd.CommandText = comando;
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.compania_r001d ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.maquina_r001d ?? "");
                    sql_cmd.Parameters.AddWithValue("?", fecha_act ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.estacion_r001d ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.cant_ticket_r001d);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.valot_ticket_r001d);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.valor_ganaron_r001d);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001d.beneficio_r001d);

                    try {
                        errores_db = sql_cmd.ExecuteNonQuery();
                        cmd.Commit ();

                        return true;
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                        } catch (Exception) {}

                        return false;
                    }
                } catch (Exception) {
                    return false; 
                }
            }
        } catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// Runs LReg9011XEstLot for station, lottery and date range, writing the first row's first
    /// column to rr_cant and its second column to rr_valor. The two are parsed in that order, so
    /// when the count parses but the value does not, rr_cant is already changed while the method
    /// returns false. No row or an error also gives false.
    /// </summary>
    public Boolean lee_Cant_y_total_ticket_XEstLot_hoy (string ii_estacion,
                                                        string ii_loteria,
                                                        string ii_fecha_ini,
                                                        string ii_fecha_fin,
                                                        ref int rr_cant,
                                                        ref decimal rr_valor)
    {
        DataTable dt = new DataTable(Lee_DTName("DT01"));
        Int64 xrow = 0;

        string strsql = " LReg9011XEstLot ?,?,?,?,?";

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                sql_cnn.Open();

                var sql_cmd = sql_cnn.CreateCommand();
                sql_cmd.CommandText = strsql;
                sql_cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                sql_cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");

                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = sql_cmd;
                da.Fill(dt);

                xrow = dt.Rows.Count;

                if (xrow <= 0) {
                    return false;
                }

                rr_cant = int.Parse(dt.Rows[0][0].ToString());
                rr_valor = decimal.Parse(dt.Rows[0][1].ToString());

                return true;
            }
        } catch (Exception) { }    

        return false;
    }

    /// <summary>
    /// Same as Insert_reg_r001d, but for reg_r001a, with a lottery column between the date and the
    /// station: nine values in all.
    /// </summary>
    public Boolean Insert_reg_r001a (ty_Er001a ii_Er001a, string fecha) {
        Int64 errores_db = 0;
        string comando = "";

        try {
            using (var sql_cnn = new OleDbConnection (MyConnectionString_01)) {
                try {
                    sql_cnn.Open();
                    var cmd = sql_cnn.BeginTransaction();
                    var sql_cmd = sql_cnn.CreateCommand ();
                    sql_cmd.Transaction = cmd;

                    comando = "insert into reg_r001a values (?,?,?,?,?,?,?,?,?)";
                    errores_db = 0;

                    sql_cmd.CommandText = comando;
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.compania_r001a ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.maquina_r001a ?? "");
                    sql_cmd.Parameters.AddWithValue("?", fecha ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.loteria_r001a ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.estacion_r001a ?? "");
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.cant_ticket_r001a);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.valot_ticket_r001a);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.valor_ganaron_r001a);
                    sql_cmd.Parameters.AddWithValue("?", ii_Er001a.beneficio_r001a);

                    try {
                        errores_db = sql_cmd.ExecuteNonQuery();
                        cmd.Commit ();

                        return true;
                    } catch (Exception) {
                        try {
                            cmd.Rollback();
                        } catch (Exception) {}

                        return false;
                    }
                } catch (Exception) {
                    return false; 
                }
            }
        } catch (Exception) {
            return false;
        }
    }

    }
}
