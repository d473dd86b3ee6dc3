/*
 * Reads lottery ticket rows, sales and winner totals, active e-mail addresses and lottery groups
 * from a database through OleDb, and writes option records into REG0101 or REG0103. Each method
 * opens its own connection from MyConnectionString_01 and binds values to positional ?
 * placeholders in the order they are added, most often starting with the class's MyCompania; query
 * methods fill a DataTable and map its rows into the result. Genera_archivo_opciones drives the
 * write path: it parses an option file, then calls Graba_Permisos once per option, and
 * Graba_Permisos may call Existe_Permiso on a separate connection. Apart from lee_ticket_9011,
 * which rethrows, and Genera_archivo_opciones, which reports through its Error argument, failures
 * are caught and returned as null, false, zero or an empty string.
 */
using System;
using System.Linq; 
using System.Data.OleDb;
using System.Data; //DataSet
using System.Web.Configuration; //To access webconfig settings
using System.Collections; //To work with ArrayList
using System.Net; //CookieCollection,Cookie      
using System.Net.Mail;
using System.Configuration;
using System.Collections.Generic;

using System.Threading.Tasks; //Para ejecuciones Asincronas
 
namespace TELVADEX
{
    using System.Data;
    using System.Data.OleDb;
    public partial class CNL_DB
    {
        //Lee ticket 9011
        public ty_9011 lee_ticket_9011(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {
            // Looks up reg9011 rows by company, station, sequence and document values. A null
            // argument is sent as an empty string, so it matches only rows whose column holds an
            // empty value.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName(  "") ;
          
            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // The four ? placeholders are filled in the order the parameters are added
                    // below. OleDb ignores the "@" names, so reordering the AddWithValue calls
                    // would swap the filters.
                    sql = " select *  from reg9011  where reg9011.compania_9011 =  ?" +
                        " and  reg9011.estacion_9011 =  ?" +
                        " and  reg9011.sec_ticket_9011 =  ?" +
                        " and  reg9011.doc_ticket_9011 =  ?" ;
                
                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                    DataCommand.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    // Fill runs while the connection is open. The rows stay in DataTable01 after
                    // the using block disposes the connection, so the mapping below works without
                    // a connection.
                    adapter.Fill(DataTable01);                   

                }

                long Total;
                Total = DataTable01.Rows.Count;

                // No matching ticket returns null; a failure throws.
                if (Total <= 0) return null;

                // Only the first row is mapped, because the return inside the loop ends the method
                // on its first pass. Any further matching rows are ignored.
                for (int jj = 0; jj < Total; jj++)
                {
                    ty_9011 ty_9011 = new ty_9011();

                    // These direct casts throw if a column is DBNull or has another type, and the
                    // catch below passes that on, so such a ticket is not read as not found.
                    ty_9011.estacion_9011 = (string)DataTable01.Rows[jj]["estacion_9011"];
                    ty_9011.sec_ticket_9011 = (string)DataTable01.Rows[jj]["sec_ticket_9011"];
                    ty_9011.doc_ticket_9011 = (string)DataTable01.Rows[jj]["doc_ticket_9011"];
                    ty_9011.fecha_act_9011 = (System.DateTime)DataTable01.Rows[jj]["fecha_act_9011"];
                    ty_9011.fecha_juego_9011 = (System.DateTime)DataTable01.Rows[jj]["fecha_juego_9011"];
                    ty_9011.serial_9011 = (string)DataTable01.Rows[jj]["serial_9011"];
                    ty_9011.tipo_9011 = (string)DataTable01.Rows[jj]["tipo_9011"];
                    ty_9011.cliente_9011 = (string)DataTable01.Rows[jj]["cliente_9011"];
                    ty_9011.gano_ticket_9011 = (string)DataTable01.Rows[jj]["gano_ticket_9011"];
                    ty_9011.statu_9011 = (string)DataTable01.Rows[jj]["statu_9011"];
                    ty_9011.hora_anulado_9011 = (string)DataTable01.Rows[jj]["hora_anulado_9011"];
                    ty_9011.reimpreso_9011 = (string)DataTable01.Rows[jj]["reimpreso_9011"];
                    ty_9011.hora_reimpreso_9011 = (string)DataTable01.Rows[jj]["hora_reimpreso_9011"];
                    ty_9011.tipo_jugada_9011 = (string)DataTable01.Rows[jj]["tipo_jugada_9011"];
                    ty_9011.numero_jugada_9011 = (int)DataTable01.Rows[jj]["numero_jugada_9011"];
                    ty_9011.precio_quini_9011 = (decimal)DataTable01.Rows[jj]["precio_quini_9011"];
                    ty_9011.cant_quini_9011 = (decimal)DataTable01.Rows[jj]["cant_quini_9011"];
                    ty_9011.valor_quini_9011 = (decimal)DataTable01.Rows[jj]["valor_quini_9011"];
                    ty_9011.valor_pale_9011 = (decimal)DataTable01.Rows[jj]["valor_pale_9011"];
                    ty_9011.valor_tri_9011 = (decimal)DataTable01.Rows[jj]["valor_tri_9011"];
                    ty_9011.valor_td_9011 = (decimal)DataTable01.Rows[jj]["valor_td_9011"];
                    ty_9011.valor_pd_9011 = (decimal)DataTable01.Rows[jj]["valor_pd_9011"];
                    ty_9011.valor_L04_9011 = (decimal)DataTable01.Rows[jj]["valor_L04_9011"];
                    ty_9011.valor_L05_9011 = (decimal)DataTable01.Rows[jj]["valor_L05_9011"];
                    ty_9011.valor_L06_9011 = (decimal)DataTable01.Rows[jj]["valor_L06_9011"];
                    ty_9011.valor_L07_9011 = (decimal)DataTable01.Rows[jj]["valor_L07_9011"];
                    ty_9011.valor_L08_9011 = (decimal)DataTable01.Rows[jj]["valor_L08_9011"];
                    ty_9011.valor_s6_9011 = (decimal)DataTable01.Rows[jj]["valor_s6_9011"];
                    ty_9011.valor_cc_9011 = (decimal)DataTable01.Rows[jj]["valor_cc_9011"];
                    ty_9011.valor_jp_9011 = (decimal)DataTable01.Rows[jj]["valor_jp_9011"];
                    ty_9011.valor_q_e_9011 = (decimal)DataTable01.Rows[jj]["valor_q_e_9011"];
                    ty_9011.valor_p_e_9011 = (decimal)DataTable01.Rows[jj]["valor_p_e_9011"];
                    ty_9011.valor_pd_e_9011 = (decimal)DataTable01.Rows[jj]["valor_pd_e_9011"];
                    ty_9011.valor_t_e_9011 = (decimal)DataTable01.Rows[jj]["valor_t_e_9011"];
                    ty_9011.valor_td_e_9011 = (decimal)DataTable01.Rows[jj]["valor_td_e_9011"];
                    ty_9011.valor_b_e_9011 = (decimal)DataTable01.Rows[jj]["valor_b_e_9011"];
                    ty_9011.valor_s_e_9011 = (decimal)DataTable01.Rows[jj]["valor_s_e_9011"];
                    ty_9011.valor_bm_9011 = (decimal)DataTable01.Rows[jj]["valor_bm_9011"];
                    ty_9011.valor_bc_9011 = (decimal)DataTable01.Rows[jj]["valor_bc_9011"];
                    ty_9011.valor_bi_9011 = (decimal)DataTable01.Rows[jj]["valor_bi_9011"];
                    ty_9011.valor_ticket_9011 = (decimal)DataTable01.Rows[jj]["valor_ticket_9011"];
                    ty_9011.efectivo_9011 = (decimal)DataTable01.Rows[jj]["efectivo_9011"];
                    ty_9011.valor_ganara_9011 = (decimal)DataTable01.Rows[jj]["valor_ganara_9011"];
                    // valor_impuesto is read only for reg9011; the 9014 reader below has no
                    // matching assignment.
                    ty_9011.valor_impuesto_9011 = (decimal)DataTable01.Rows[jj]["valor_impuesto_9011"];

                    return (ty_9011);
                }


            }

            catch (Exception)
            { throw; }
            return null;
        }


        //Lee ticket 9014
        public ty_9014 lee_ticket_9014(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {
            // Same lookup and mapping as lee_ticket_9011, but against reg9014. Every exception is
            // swallowed here, so a null result means either no matching row or a failure
            // (connection, SQL or a column cast), and callers cannot tell the two apart.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // Placeholder order is company, station, sequence, document, matching the
                    // AddWithValue order below.
                    sql = " select *  from reg9014  where reg9014.compania_9014 =  ?" +
                        " and  reg9014.estacion_9014 =  ?" +
                        " and  reg9014.sec_ticket_9014 =  ?" +
                        " and  reg9014.doc_ticket_9014 =  ?";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                    DataCommand.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");


                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0) return null;

                // As in the 9011 reader, the method returns after mapping the first row.
                for (int jj = 0; jj < Total; jj++)
                {
                    ty_9014 ty_9014 = new ty_9014();

                    // A DBNull or mistyped value in any of these casts throws into the empty
                    // catch. The method then returns null instead of a partly filled object.
                    ty_9014.estacion_9014 = (string)DataTable01.Rows[jj]["estacion_9014"];
                    ty_9014.sec_ticket_9014 = (string)DataTable01.Rows[jj]["sec_ticket_9014"];
                    ty_9014.doc_ticket_9014 = (string)DataTable01.Rows[jj]["doc_ticket_9014"];
                    ty_9014.fecha_act_9014 = (System.DateTime)DataTable01.Rows[jj]["fecha_act_9014"];
                    ty_9014.fecha_juego_9014 = (System.DateTime)DataTable01.Rows[jj]["fecha_juego_9014"];
                    ty_9014.serial_9014 = (string)DataTable01.Rows[jj]["serial_9014"];
                    ty_9014.tipo_9014 = (string)DataTable01.Rows[jj]["tipo_9014"];
                    ty_9014.cliente_9014 = (string)DataTable01.Rows[jj]["cliente_9014"];
                    ty_9014.gano_ticket_9014 = (string)DataTable01.Rows[jj]["gano_ticket_9014"];
                    ty_9014.statu_9014 = (string)DataTable01.Rows[jj]["statu_9014"];
                    ty_9014.hora_anulado_9014 = (string)DataTable01.Rows[jj]["hora_anulado_9014"];
                    ty_9014.reimpreso_9014 = (string)DataTable01.Rows[jj]["reimpreso_9014"];
                    ty_9014.hora_reimpreso_9014 = (string)DataTable01.Rows[jj]["hora_reimpreso_9014"];
                    ty_9014.tipo_jugada_9014 = (string)DataTable01.Rows[jj]["tipo_jugada_9014"];
                    ty_9014.numero_jugada_9014 = (int)DataTable01.Rows[jj]["numero_jugada_9014"];
                    ty_9014.precio_quini_9014 = (decimal)DataTable01.Rows[jj]["precio_quini_9014"];
                    ty_9014.cant_quini_9014 = (decimal)DataTable01.Rows[jj]["cant_quini_9014"];
                    ty_9014.valor_quini_9014 = (decimal)DataTable01.Rows[jj]["valor_quini_9014"];
                    ty_9014.valor_pale_9014 = (decimal)DataTable01.Rows[jj]["valor_pale_9014"];
                    ty_9014.valor_tri_9014 = (decimal)DataTable01.Rows[jj]["valor_tri_9014"];
                    ty_9014.valor_td_9014 = (decimal)DataTable01.Rows[jj]["valor_td_9014"];
                    ty_9014.valor_pd_9014 = (decimal)DataTable01.Rows[jj]["valor_pd_9014"];
                    ty_9014.valor_L04_9014 = (decimal)DataTable01.Rows[jj]["valor_L04_9014"];
                    ty_9014.valor_L05_9014 = (decimal)DataTable01.Rows[jj]["valor_L05_9014"];
                    ty_9014.valor_L06_9014 = (decimal)DataTable01.Rows[jj]["valor_L06_9014"];
                    ty_9014.valor_L07_9014 = (decimal)DataTable01.Rows[jj]["valor_L07_9014"];
                    ty_9014.valor_L08_9014 = (decimal)DataTable01.Rows[jj]["valor_L08_9014"];
                    ty_9014.valor_s6_9014 = (decimal)DataTable01.Rows[jj]["valor_s6_9014"];
                    ty_9014.valor_cc_9014 = (decimal)DataTable01.Rows[jj]["valor_cc_9014"];
                    ty_9014.valor_jp_9014 = (decimal)DataTable01.Rows[jj]["valor_jp_9014"];
                    ty_9014.valor_q_e_9014 = (decimal)DataTable01.Rows[jj]["valor_q_e_9014"];
                    ty_9014.valor_p_e_9014 = (decimal)DataTable01.Rows[jj]["valor_p_e_9014"];
                    ty_9014.valor_pd_e_9014 = (decimal)DataTable01.Rows[jj]["valor_pd_e_9014"];
                    ty_9014.valor_t_e_9014 = (decimal)DataTable01.Rows[jj]["valor_t_e_9014"];
                    ty_9014.valor_td_e_9014 = (decimal)DataTable01.Rows[jj]["valor_td_e_9014"];
                    ty_9014.valor_b_e_9014 = (decimal)DataTable01.Rows[jj]["valor_b_e_9014"];
                    ty_9014.valor_s_e_9014 = (decimal)DataTable01.Rows[jj]["valor_s_e_9014"];
                    ty_9014.valor_bm_9014 = (decimal)DataTable01.Rows[jj]["valor_bm_9014"];
                    ty_9014.valor_bc_9014 = (decimal)DataTable01.Rows[jj]["valor_bc_9014"];
                    ty_9014.valor_bi_9014 = (decimal)DataTable01.Rows[jj]["valor_bi_9014"];
                    ty_9014.valor_ticket_9014 = (decimal)DataTable01.Rows[jj]["valor_ticket_9014"];
                    ty_9014.efectivo_9014 = (decimal)DataTable01.Rows[jj]["efectivo_9014"];
                    ty_9014.valor_ganara_9014 = (decimal)DataTable01.Rows[jj]["valor_ganara_9014"];

                    return (ty_9014);
                }


            }

            catch (Exception ex)
            { }
            return null;
        }

        //Lee correo para enviar archivos
        public List<string> Lee_Reg9601()
        {
            // Collects the trimmed correo_Para_9601 value of every reg9601 row whose activo column
            // is 'X', in the order the provider returns them. Duplicate addresses are kept.
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");
            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            List<string> Correos = new List<string>();
             

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();
                    sql = " select * from reg9601 where activo = 'X'";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);


                    long Total = DataTable01.Rows.Count;

                    // With no active rows this returns null, not the empty list, and a failure
                    // also returns null. Callers must check for null before iterating.
                    if (Total <= 0) return null;

                    string mail = "";

                    for (int jj = 0; jj < Total; jj++)
                    {

                        // ToString on a DBNull value yields an empty string, so a missing address
                        // is added as "" rather than skipped.
                        mail = DataTable01.Rows[jj]["correo_Para_9601"].ToString().Trim();
                        Correos.Add(mail);
                    }

                    return Correos;
                }

            }
            catch (Exception ex)
            { }

            return null;

        }

        //Obtiene los Ganadores de Generales
        public decimal Lee_Ganadores_9013d(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion, bool ii_AutoFecha)
        {
            // Calls the LGExternos_9013d procedure for the company, station, group and date range,
            // and returns the TGanadores value of its first row as a decimal.
            string sql;
            sql = "";
            decimal WGanadores;
            WGanadores = 0;
            // An empty group or station is replaced by "%" before binding. A null one is not
            // replaced here; the ?? below sends it as an empty string instead.
            if (ii_Grupo == "")
                ii_Grupo = "%";

            if (ii_Estacion == "")
                ii_Estacion = "%";

            // With ii_AutoFecha set, both bounds keep their full time. Otherwise only the dates
            // are sent and the end bound gets " 23:59:59" appended, so every moment of the end day
            // up to its last second falls in range. The dates are quoted literals after the three
            // ? placeholders. In .NET custom formats '/' and ':' become the current culture's
            // separators, so the literal text depends on the server's culture.
            if (ii_AutoFecha)
                sql = " LGExternos_9013d" +
                    "  ?,?,?," +
                    "'" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "'," +
                    "'" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            else
                sql = " LGExternos_9013d" +
                    "  ?,?,?," +
                    "'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'," +
                    "'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59'";

            DataTable DataTable01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    // These three values fill the three ? placeholders in this order (company,
                    // station, group), which must match the procedure's parameter order.
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@grupo", ii_Grupo ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);


                    long Total = DataTable01.Rows.Count;

                    // A procedure that returns no rows yields 0.
                    if (Total <= 0)
                    {
                        return 0;
                    }

                    try
                    {
                        // The value goes through ToString and decimal.Parse under the current
                        // culture. A DBNull gives "", which fails to parse; the inner catch then
                        // falls through to the final return 0.
                        WGanadores = decimal.Parse(DataTable01.Rows[0]["TGanadores"].ToString().Trim());
                        return WGanadores;
                    }
                    catch (Exception ex)
                    {
                        //no se puede convertir el ganador
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Zero comes back for no rows, an unparsable value or any database failure, the same
            // as a real total of zero.
            return 0;
        }

        //Busca el ultimo registro grabado en la bitacora 9011
        public int busca_nlinea_bitacora(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {
            // Returns the highest nlinea_9011b in reg9011b for the given company, station,
            // sequence and document, or 0.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // MAX is an aggregate, so this query yields one row even when no line matches;
                    // that row then holds DBNull instead of a number.
                    sql = "select max(nlinea_9011b) as nlinea_9011b " +
                        " from reg9011b " +
                        " WHERE compania_9011b = ?" +
                        " and  estacion_9011b = ?" +
                        " and  sec_ticket_9011b = ?" +
                        " and  doc_ticket_9011b = ?";

                    OleDbCommand DataCommand = connection.CreateCommand();

                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                    DataCommand.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();

                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0) return 0;

                for (int jj = 0; jj < Total; jj++)
                {
                    // The (int) unboxing needs an Int32 value. The DBNull from MAX with no
                    // matching lines throws here, as would any other column type, and the catch
                    // turns both into 0. So 0 means no lines as well as failure.
                    return ((int)DataTable01.Rows[jj][0]);
                }


            }

            catch (Exception ex)
            { }
            return 0;
        }

        //Graba y Borra opciones en la table de activacion 0101 valores y 0103 adicionales
        public void Genera_archivo_opciones(string ii_Tipo, bool ii_Mantiene_DActuales, string ii_ruta, string ii_usuario, ref string Error)
        {
            // Loads options from a text file under ii_ruta and stores each one through
            // Graba_Permisos. Error is written only on failure and is left as the caller passed it
            // on success.
            List<ty_Permisos> RegisterM = new List<ty_Permisos>();
            ty_Permisos RecordM = new ty_Permisos();
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            bool EstaOK;
            EstaOK = false;
            string sLinea;
            sLinea = "";
            string APath;
            APath = "";
            string[] dLines;
            string[] l1S;
            string mSql;
            mSql = "";
            int J;
            J = 0;

            // "m" selects nl_opmenu_V17.txt and "a" selects nl_opadici_V17.txt. This match is
            // case-sensitive, unlike the table choice in Graba_Permisos, and any other value
            // leaves APath empty.
            switch (ii_Tipo)
            {
                case "m":
                    APath = ii_ruta + "nl_opmenu_V17.txt";
                    break;
                case "a":
                    APath = ii_ruta + "nl_opadici_V17.txt";
                    break;
            }
            try
            {

                EstaOK = Lib_BELRELOR.LeeFile(APath, ref sLinea);
                // The text left in sLinea by LeeFile's ref argument is split on '|' into option
                // pieces.
                l1S = sLinea.Split('|');

                // The loop stops before the last piece, so text after the final '|' is never
                // parsed. For example, "#A1 * Ventas|#B2 * Caja|" splits into three pieces and
                // only the first two become options. Text with no '|' gives a single piece and no
                // options.
                for (int J1 = 0; J1 < l1S.Length - 1; J1++)
                {
                    RecordM = new ty_Permisos();
                    // Every piece must contain '*'. Otherwise IndexOf returns -1 and Substring(0,
                    // -1) throws ArgumentOutOfRangeException. Since the whole file is parsed
                    // before any write, the outer catch then reports it with nothing stored.
                    J = l1S[J1].IndexOf("*");
                    // Trace for "#A1 * Ventas": the text before '*' is "#A1 ", and trimming and
                    // removing every '#' give Opcion "A1".
                    RecordM.Opcion = l1S[J1].Substring(0, J).Trim().Replace("#", "");
                    // From '*' on the piece is "* Ventas"; trimming happens before the '*' is
                    // removed, so Descripcion becomes " Ventas" with a leading space.
                    RecordM.Descripcion = l1S[J1].Substring(J, l1S[J1].Length - J).Trim().Replace("*", "");
                    RecordM.Tipo = ii_Tipo;
                    RegisterM.Add(RecordM);
                }

                //grabo en la tabla permiso 0101 activacion
                if (ii_Mantiene_DActuales)
                {
                    // Both branches make the same call per option, differing only in the flag
                    // passed to Graba_Permisos. Each call commits its own transaction, so when one
                    // fails the loop stops with Error set and the options before it stay written.
                    foreach (ty_Permisos J2 in RegisterM)
                    {
                        if (!Graba_Permisos(ii_Tipo, ii_Mantiene_DActuales, J2, ii_usuario))
                        {
                            Error = "No Pudo Grabar Permisos";
                            return;
                        }
                    }
                }
                else
                {
                    //recorro el objeto con las opciones y las agrego una por una
                    foreach (ty_Permisos J3 in RegisterM)
                    {
                        if (!Graba_Permisos(ii_Tipo, ii_Mantiene_DActuales, J3, ii_usuario))
                        { Error = "No Pudo Grabar Permisos"; return; }
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions from reading or parsing the file land here, and their message is
                // returned through Error.
                Error = ex.Message;
                return;              
            }
        }

        /// <summary>
        /// Deletes every row of REG0101 when ii_Tipo is "m" in any case, and every row of REG0103
        /// for any other value, in one transaction. It returns true only after the commit. A null
        /// ii_Tipo throws NullReferenceException before the try and reaches the caller.
        /// </summary>
        public bool Borra_Permisos(string ii_Tipo)
        {
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");
            long AfectedR;
            AfectedR = 0;
            bool Exito;
            Exito = false;

            if (ii_Tipo.ToLower() == "m")
                sql = "DELETE FROM REG0101";
            else
                sql = "DELETE FROM REG0103";

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbTransaction Trans = connection.BeginTransaction();

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.Transaction = Trans;

                    AfectedR = 0;
                    Exito = false;

                    DataCommand.CommandText = sql;

                    try
                    {
                        AfectedR = DataCommand.ExecuteNonQuery();

                        Trans.Commit();
                        Exito = true;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // On failure the transaction is neither committed nor rolled back
                        // explicitly; it ends uncommitted when the using block disposes the
                        // connection.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            { }
            return false;
        }

        /// <summary>
        /// Writes one option into REG0101 (type "m", any case) or REG0103 (any other type) inside
        /// one transaction on its own connection. With ii_Mantiene false it deletes the option's
        /// row and inserts it again; with it true it inserts a missing option or updates the
        /// description of an existing one. Returns true only after the commit.
        /// </summary>
        public bool Graba_Permisos(string ii_Tipo, bool ii_Mantiene, ty_Permisos ii_Permisos,string ii_usuario)
        {
            string sql;
            sql = "";
            bool EstaOK;
            EstaOK = false;
            bool Valido;
            Valido = false;
            long AfectedR;
            AfectedR = 0;
            string ALinea;
            ALinea = "";
            DateTime Now;
            Now = DateTime.Now;
            string HoraA;
            HoraA = "";
            // The timestamp is taken once per call and placed as a quoted literal in the insert.
            // Its '/' and ':' follow the current culture's separators.
            HoraA = Now.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbTransaction Trans = connection.BeginTransaction();

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.Transaction = Trans;

                    //borro si la opcion ya existe'

                    try
                    {
                        if (ii_Tipo.ToLower() == "m")
                            ALinea = "DELETE FROM REG0101 WHERE opcion_m_0101=?";
                        else
                            ALinea = "DELETE FROM REG0103 WHERE opcion_a_0103=?";

                        // The delete compares the option as passed, while the insert and the
                        // Existe_Permiso lookup use it uppercased.
                        if (ii_Mantiene == false)
                        {
                            AfectedR = 0;
                            DataCommand.CommandText = ALinea;
                            DataCommand.Parameters.AddWithValue("@opcion", ii_Permisos.Opcion ?? "");
                            try
                            {
                                // The affected-row count is not checked, so deleting zero rows is
                                // not treated as an error.
                                AfectedR = DataCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    Trans.Rollback();
                                    return false;
                                }
                                catch (Exception ex1)
                                { }
                            }

                            //construyo el insert

                            if (ii_Tipo.ToLower() == "m")
                            {
                                ALinea = " insert into reg0101 values ( ";
                            }
                            else
                            {
                                ALinea = " insert into reg0103 values ( ";
                            }
                            // The insert lists no column names, so its values must follow the
                            // table's column order: company, the constant 'BNL', option,
                            // description, user, timestamp.
                            ALinea = ALinea + "?,'BNL',?," +
                            "?,?,'" + HoraA + "')";
                            // Clear is needed because placeholders are positional. Without it, the
                            // @opcion bound for the delete would fill the insert's first ? and
                            // shift every other value by one.
                            DataCommand.Parameters.Clear();
                            // MyCompania.ToString() and Opcion.ToUpper() throw
                            // NullReferenceException on null. The enclosing catch then rolls back
                            // and returns false.
                            DataCommand.Parameters.AddWithValue("@compania", MyCompania.ToString());
                            DataCommand.Parameters.AddWithValue("@opcion", ii_Permisos.Opcion.ToUpper());
                            DataCommand.Parameters.AddWithValue("@descr", ii_Permisos.Descripcion ?? "");
                            DataCommand.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
                        }
                        else
                        {
                            // Existe_Permiso runs on a separate connection outside this
                            // transaction, and it returns false on any failure. A lookup error
                            // therefore leads to an insert attempt here.
                            Valido = Existe_Permiso(ii_Tipo, ii_Permisos.Opcion.ToUpper());

                            if (!Valido)
                            {
                                if (ii_Tipo.ToLower() == "m")
                                {
                                    ALinea = " insert into reg0101 values ( ";
                                }
                                else
                                {
                                    ALinea = " insert into reg0103 values ( ";
                                }
                                ALinea = ALinea + "?,'BNL',?," +
                                "?,?,'" + HoraA + "')";
                                DataCommand.Parameters.AddWithValue("@compania", MyCompania.ToString());
                                DataCommand.Parameters.AddWithValue("@opcion", ii_Permisos.Opcion.ToUpper());
                                DataCommand.Parameters.AddWithValue("@descr", ii_Permisos.Descripcion ?? "");
                                DataCommand.Parameters.AddWithValue("@usuario", ii_usuario ?? "");
                            }
                            else
                            {
                                if (ii_Tipo.ToLower() == "m")
                                {
                                    ALinea = " UPDATE REG0101 SET descr_0101=? " +
                                    "Where opcion_m_0101=?";
                                }
                                else
                                {
                                    ALinea = " UPDATE REG0103 SET descr_0103=? " +
                                    "Where opcion_a_0103=?";
                                }
                                // The parameters are bound description first, then option,
                                // matching the SET ? and WHERE ? order of the update.
                                DataCommand.Parameters.AddWithValue("@descr", ii_Permisos.Descripcion ?? "");
                                DataCommand.Parameters.AddWithValue("@opcion", ii_Permisos.Opcion.ToUpper());
                            }
                        }

                        AfectedR = 0;
                        DataCommand.CommandText = ALinea;

                        try
                        {
                            AfectedR = DataCommand.ExecuteNonQuery();

                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                Trans.Rollback();
                                return false;
                            }
                            catch (Exception ex1)
                            { }
                        }

                        Trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            Trans.Rollback();

                        }
                        catch (Exception ex1)
                        { }
                        // Any exception reaching this catch, including one from Commit, rolls back
                        // where possible and returns false.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            { return false; }

            return true;
        }

        /// <summary>
        /// Returns true when at least one row of REG0101 (type "m", any case) or REG0103 has the
        /// option, compared as given. Returns false for no match and for any failure. A null
        /// ii_Tipo throws before the try.
        /// </summary>
        public bool Existe_Permiso(string ii_Tipo, string ii_Opcion)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            if (ii_Tipo.ToLower() == "m")
            {
                sql = "SELECT * FROM REG0101 WHERE Opcion_m_0101=?";
            }
            else
            {
                sql = "SELECT * FROM REG0103 WHERE Opcion_a_0103=?";
            }
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@opcion", ii_Opcion ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0) return false;


                return true;

            }
            catch (Exception ex)
            { }
            return false;
        }

        //Lee los tickets vendidos Generales
        public bool ad_lee_ticket_vendido_Gen(string ii_estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin, string ii_grupo, ref int ii_cant_ticket, ref decimal ii_valor)
        {
            // Runs LTicketGenAd for the company, station, date range and group, and copies a count
            // and an amount into the ref arguments. Returns true when at least one row was read.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // Two ? placeholders come before the date literals and one after. The company,
                    // station and group added below fill them in that order. The '-' in the format
                    // is literal, but ':' follows the culture's time separator.
                    sql = " LTicketGenAd ?,?," +
                        "'" + ii_fecha_ini.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "'" + ii_fecha_fin.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "?";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@grupo", ii_grupo ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0)
                {
                    // With no rows both ref arguments keep the values the caller passed in.
                    return false;
                }
                else
                {
                    // Each row overwrites the ref values, so with several rows the last one wins.
                    // Column 0 must unbox as int and column 1 as decimal. If column 1 fails after
                    // column 0 succeeded, ii_cant_ticket has already changed while the method
                    // returns false.
                    for (int ii = 0; ii < Total; ii++)
                    {
                        ii_cant_ticket = ((int)DataTable01.Rows[ii][0]);
                        ii_valor = ((decimal)DataTable01.Rows[ii][1]);
                    }
                }

                return true;

            }
            catch (Exception ex)
            { }
            return false;
        }

        //Lee los tickets vendidos Futuristas
        public bool ad_lee_ticket_futurista_Gen(string ii_estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin, string ii_grupo, ref int ii_cant_ticket, ref decimal ii_valor)
        {
            // Same shape as ad_lee_ticket_vendido_Gen but calls LTicketFutuGenAd. The same
            // placeholder order, last-row-wins and partial-update rules apply.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    sql = " LTicketFutuGenAd ?,?," +
                        "'" + ii_fecha_ini.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "'" + ii_fecha_fin.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "?";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@grupo", ii_grupo ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0)
                {
                    return false;
                }
                else
                {
                    for (int ii = 0; ii < Total; ii++)
                    {
                        ii_cant_ticket = ((int)DataTable01.Rows[ii][0]);
                        ii_valor = ((decimal)DataTable01.Rows[ii][1]);
                    }
                }

                return true;

            }
            catch (Exception ex)
            { }
            return false;
        }

        //Lee los tickets nulos X grupo
        public bool ad_lee_ticket_nulo_xgrupo(string ii_estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin, string ii_grupo, ref int ii_cant)
        {
            // Calls LTicketNuloGenRxGAd with the same argument layout as the sales readers, but
            // keeps only column 0 as a count.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    sql = " LTicketNuloGenRxGAd " + 
                    "?,?," +
                        "'" + ii_fecha_ini.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "'" + ii_fecha_fin.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        "?";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    DataCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    DataCommand.Parameters.AddWithValue("@grupo", ii_grupo ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0)
                {
                    return false;
                }
                else
                {
                    // Each row overwrites ii_cant, so the last row's count is returned. ii_cant is
                    // left unchanged when there are no rows or the int cast fails.
                    for (int ii = 0; ii < Total; ii++)
                    {
                        ii_cant = ((int)DataTable01.Rows[ii][0]);
                    }
                }

                return true;

            }
            catch (Exception ex)
            { }
            return false;
        }

        //obtiene el grupo donde trabaja la loteria solicitada
        public string Lee_GrupoLot_Est(string ii_loteria)
        {
            // Returns grupo_9007 from REG9007 for the given lottery, uppercased and trimmed, taken
            // from the first matching row only.
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");

            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);
                        
            sql = "SELECT grupo_9007 FROM REG9007 WHERE loteria_9007=?";
             
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@loteria", ii_loteria ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);

                }

                long Total;
                Total = DataTable01.Rows.Count;

                if (Total <= 0)
                {
                    return "";
                }

                for (int jj = 0; jj < Total; jj++)
                {
                    // A DBNull group becomes "" through ToString, the same result as no matching
                    // row.
                    return(DataTable01.Rows[jj]["grupo_9007"].ToString().ToUpper().Trim());
                }

            }

            catch (Exception ex)
            { }
            // An empty string is also returned on any failure, so callers cannot tell a missing
            // group from an error.
            return "";
        }

        //verifica si ya existe el registro enviado
        public bool Existe_Reg9601a(string ii_loteria,string ii_fecha)
        {
            // Returns true when reg9601a has any row for the lottery whose fecha_enviado is at or
            // after ii_fecha.
            string sql;
            sql = "";

            string MyDataTableName;
            MyDataTableName = Lee_DTName("");
            DataTable DataTable01 = new DataTable("DT01" + MyDataTableName);

            List<string> Correos = new List<string>();


            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();
                    sql = " select * from reg9601a where Loteria_9601a=?" +
                    " and  fecha_enviado>=?";

                    OleDbCommand DataCommand = connection.CreateCommand();
                    DataCommand.CommandText = sql;
                    DataCommand.Parameters.AddWithValue("@loteria", ii_loteria ?? "");
                    // ii_fecha is bound as a string, so comparing it with fecha_enviado is left to
                    // the database; it must be in a form the database accepts for that comparison.
                    DataCommand.Parameters.AddWithValue("@fecha", ii_fecha ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = DataCommand;

                    adapter.Fill(DataTable01);


                    long Total = DataTable01.Rows.Count;

                    // A false result means either no matching row or a failure caught below.
                    if (Total <= 0) return false;

                    return true;
                }

            }
            catch (Exception ex)
            { }

            return false;

        }

    }
}
