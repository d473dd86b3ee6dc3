/*
 * Looks up short description text for a code within the current company, loads one station's
 * access and endpoint record, and pushes a reading update to every station in a group. Each lookup
 * opens its own connection from MyConnectionString_01 and runs a query with two positional
 * placeholders, company first and code second. It fills a DataTable and returns the first row's
 * description in upper case and trimmed, falling back to "" on empty input, no match or any
 * exception. The two group updaters list the group's stations through a stored procedure and hand
 * each station to actualiza_lectura_estacion_Act_I, which runs its own transaction on a separate
 * connection. Apart from MyCompania and the connection string, the calls share no state, and
 * failures come back as "", null or false instead of being thrown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.Common;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns descr_2003 from reg2003 for the row whose ruta_2003 equals ii_Campo under
        /// MyCompania. The same pattern is repeated by every other Lee_Descr_* method below, with
        /// only the table, key column and description column changing.
        /// </summary>
        public string Lee_Descr_2003(String ii_Campo)
        {
            // Only the empty string is caught here. A null ii_Campo passes this check and is bound
            // as "" on the second parameter, so it queries for an empty key.
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            // The name from Lee_DTName only labels the in-memory DataTable. It plays no part in
            // which database table is queried.
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                // The using block disposes the connection as soon as Fill completes. The rows
                // already copied into miDT2 stay readable after it closes.
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    // OleDb binds ? placeholders by position and ignores the @ names, so the two
                    // AddWithValue calls must stay in this order: company, then the code.
                    MyWhere = " Select descr_2003 from reg2003  where " +
                    "compania_2003 = ? and " +
                    " ruta_2003 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                // A count of zero means no row exists for this company and code.
                long MyCount2 = miDT2.Rows.Count;
                if (MyCount2 <= 0) return "";
                // The loop body returns on its first pass, so only row 0 is ever read. With
                // several matches there is no ORDER BY, so which one comes first is up to the
                // database.
                for (int i = 0; i < MyCount2; i++)
                {

                    // A DBNull description turns into "" through ToString. A stored value such as
                    // " abc " comes back as "ABC".
                    return miDT2.Rows[i]["descr_2003"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                // Connection errors, SQL errors or a missing column all collapse to "", the same
                // value as "not found", so callers cannot tell the two apart.
                return "";
            }
        }
        /// <summary>
        /// Same lookup as Lee_Descr_2003, against reg9001b keyed by colector_9001b, returning
        /// descr_9001b in upper case and trimmed.
        /// </summary>
        public string Lee_Descr_9001b(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9001b from reg9001b  where " +
                    "compania_9001b = ? and " +
                    " colector_9001b = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // No matching collector for the company yields "".
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    // Only the first returned row is used.
                    return miDT2.Rows[i]["descr_9001b"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Same lookup pattern, against reg9001a keyed by responsable_9001a, returning descr_9001a.
        /// </summary>
        public string Lee_Descr_9001a(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9001a from reg9001a  where " +
                    "compania_9001a = ? and " +
                    " responsable_9001a = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // No match yields "", as does any exception below.
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_9001a"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }


        /// <summary>
        /// Same lookup pattern, against reg2012g keyed by sub_barrio_2012g, returning descr_2012g.
        /// </summary>
        public string Lee_Descr_2012g(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " select descr_2012g from reg2012g  where " +
                    "compania_2012g = ? and " +
                    " sub_barrio_2012g = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // An empty result returns "" before the single-pass loop.
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_2012g"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }


        /// <summary>
        /// Same lookup pattern, against reg9000 keyed by grupo_c_numero_9000, returning descr_9000.
        /// </summary>
        public string Lee_Descr_9000(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9000 from reg9000  where " +
                    "compania_9000 = ? and " +
                    " grupo_c_numero_9000 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // Empty result gives "".
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_9000"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Same lookup pattern, against reg9001 keyed by grupo_banca_9001, returning descr_9001.
        /// </summary>
        public string Lee_Descr_9001(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9001 from reg9001  where " +
                    "compania_9001 = ? and " +
                    " grupo_banca_9001 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // Empty result gives "".
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_9001"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Same lookup pattern, against reg9008 keyed by grupo_pre_pago_9008, returning descr_9008.
        /// </summary>
        public string Lee_Descr_9008(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9008 from reg9008  where " +
                    "compania_9008 = ? and " +
                    " grupo_pre_pago_9008 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // Empty result gives "".
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_9008"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }



        /// <summary>
        /// Builds a ty_EReg0201_Esp from the reg0201 row matching MyCompania and the station. It
        /// returns null when the station is blank, when nothing matches, or when any read or cast
        /// fails.
        /// </summary>
        public ty_EReg0201_Esp Busca_AccesoUsuario(String ii_Estacion)
        {
            ty_EReg0201_Esp MyREG0201 = new ty_EReg0201_Esp();
            // This runs before the try block, so ii_Estacion must not be null. The trimmed value
            // is the one bound to the query, so " E1 " and "E1" look up the same row.
            ii_Estacion = ii_Estacion.ToString().Trim();
            // A station made only of spaces trims to "" and returns null without touching the
            // database.
            if (ii_Estacion == "") return null;

            String MyWhere = "";
            String xxx = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    xxx = "Select * from reg0201 where compania_0201=  ? and " +
                    "estacion_0201=?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = xxx;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    // Positional binding again: company first, then station, matching the two ? in
                    // the statement.
                    SQL2.Parameters.AddWithValue("@estacion", ii_Estacion);
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                // No matching row returns null, not an empty record.
                if (MyCount2 <= 0) return null;

                String xx = "";
                String Msg = "";
                // Every iteration writes into the same MyREG0201 object, so with several matching
                // rows the values of the last row are the ones returned.
                for (int i = 0; i < MyCount2; i++)
                {
                    // String columns go through ToString().Trim(), so DBNull becomes "" instead of
                    // failing.
                    MyREG0201.usuario_0201 = miDT2.Rows[i]["usuario_0201"].ToString().Trim();
                    MyREG0201.password_0201 = miDT2.Rows[i]["password_0201"].ToString().Trim();
                    MyREG0201.estacion_0201 = miDT2.Rows[i]["estacion_0201"].ToString().Trim();
                    MyREG0201.mac_address_0201 = miDT2.Rows[i]["mac_address_0201"].ToString().Trim();
                    MyREG0201.activa_auto_0201 = miDT2.Rows[i]["activa_auto_0201"].ToString().Trim();
                    MyREG0201.vticket_0201 = miDT2.Rows[i]["vticket_0201"].ToString().Trim();
                    MyREG0201.aticket_0201 = miDT2.Rows[i]["aticket_0201"].ToString().Trim();
                    MyREG0201.vpago_servicio_0201 = miDT2.Rows[i]["vpago_servicio_0201"].ToString().Trim();
                    MyREG0201.apago_servicio_0201 = miDT2.Rows[i]["apago_servicio_0201"].ToString().Trim();
                    MyREG0201.vseguro_0201 = miDT2.Rows[i]["vseguro_0201"].ToString().Trim();
                    MyREG0201.aseguro_0201 = miDT2.Rows[i]["aseguro_0201"].ToString().Trim();
                    MyREG0201.varticulo_0201 = miDT2.Rows[i]["varticulo_0201"].ToString().Trim();
                    MyREG0201.aarticulo_0201 = miDT2.Rows[i]["aarticulo_0201"].ToString().Trim();
                    MyREG0201.veefectivo_0201 = miDT2.Rows[i]["veefectivo_0201"].ToString().Trim();
                    MyREG0201.aeefectivo_0201 = miDT2.Rows[i]["aeefectivo_0201"].ToString().Trim();
                    MyREG0201.vboleto_0201 = miDT2.Rows[i]["vboleto_0201"].ToString().Trim();
                    MyREG0201.aboleto_0201 = miDT2.Rows[i]["aboleto_0201"].ToString().Trim();

                    // These are direct unboxing casts, unlike the string fields. A DBNull, or a
                    // column whose stored type is not exactly DateTime or Int32, throws
                    // InvalidCastException, and the catch turns that into a null result for the
                    // whole record.
                    MyREG0201.ufecha_0201 = (DateTime)miDT2.Rows[i]["ufecha_0201"];
                    MyREG0201.nl_ip_0201 = miDT2.Rows[i]["nl_ip_0201"].ToString().Trim();
                    // Each endpoint block reads an ip, port, url and net type with the same rules:
                    // strings trimmed and tolerant of DBNull, integers cast directly.
                    MyREG0201.nl_port_0201 = (int)miDT2.Rows[i]["nl_port_0201"];
                    MyREG0201.nl_url_0201 = miDT2.Rows[i]["nl_url_0201"].ToString().Trim();
                    MyREG0201.nl_net_tipo_0201 = (int)miDT2.Rows[i]["nl_net_tipo_0201"];

                    MyREG0201.rt_ip_0201 = miDT2.Rows[i]["rt_ip_0201"].ToString().Trim();
                    MyREG0201.rt_port_0201 = (int)miDT2.Rows[i]["rt_port_0201"];
                    MyREG0201.rt_url_0201 = miDT2.Rows[i]["rt_url_0201"].ToString().Trim();
                    MyREG0201.rt_net_tipo_0201 = (int)miDT2.Rows[i]["rt_net_tipo_0201"];

                    MyREG0201.va_ip_0201 = miDT2.Rows[i]["va_ip_0201"].ToString().Trim();
                    MyREG0201.va_port_0201 = (int)miDT2.Rows[i]["va_port_0201"];
                    MyREG0201.va_url_0201 = miDT2.Rows[i]["va_url_0201"].ToString().Trim();
                    MyREG0201.va_net_tipo_0201 = (int)miDT2.Rows[i]["va_net_tipo_0201"];

                    MyREG0201.sg_ip_0201 = miDT2.Rows[i]["sg_ip_0201"].ToString().Trim();
                    MyREG0201.sg_port_0201 = (int)miDT2.Rows[i]["sg_port_0201"];
                    MyREG0201.sg_url_0201 = miDT2.Rows[i]["sg_url_0201"].ToString().Trim();
                    MyREG0201.sg_net_tipo_0201 = (int)miDT2.Rows[i]["sg_net_tipo_0201"];

                    MyREG0201.bt_ip_0201 = miDT2.Rows[i]["bt_ip_0201"].ToString().Trim();
                    MyREG0201.bt_port_0201 = (int)miDT2.Rows[i]["bt_port_0201"];
                    MyREG0201.bt_url_0201 = miDT2.Rows[i]["bt_url_0201"].ToString().Trim();
                    MyREG0201.bt_net_tipo_0201 = (int)miDT2.Rows[i]["bt_net_tipo_0201"];


                }
            }
            catch (Exception e)
            {
                // Any failure during the query or while mapping columns discards the partly filled
                // record.
                return null;
            }
            // Reached only when at least one row was mapped without exception.
            return MyREG0201;
        }
        public string Lee_Descr_0100(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_0100 from reg0100  where " +
                    "compania_0100 = ? and " +
                    " usuario_0100 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_0100"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }
        // Registro 9005 (estaciones)
        public string Lee_Descr_9005(String ii_Campo)
        {
            if (ii_Campo == "") return "";

            Lib_BELRELOR MyLib2 = new Lib_BELRELOR();
            String MyWhere = "";
            String MyTName = Lee_DTName("");
            DataTable miDT2 = new DataTable("DT01" + MyTName);

            try
            {
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    MyWhere = " Select descr_9005 from reg9005  where " +
                    "compania_9005 = ? and " +
                    " estacion_9005 = ?";

                    OleDbCommand SQL2 = miConex2.CreateCommand();
                    SQL2.CommandText = MyWhere;
                    SQL2.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    SQL2.Parameters.AddWithValue("@campo", ii_Campo ?? "");
                    OleDbDataAdapter ADapter2 = new OleDbDataAdapter();
                    ADapter2.SelectCommand = SQL2;
                    ADapter2.Fill(miDT2);
                }
                long MyCount2 = miDT2.Rows.Count;
                if (MyCount2 <= 0) return "";
                for (int i = 0; i < MyCount2; i++)
                {

                    return miDT2.Rows[i]["descr_9005"].ToString().ToUpper().Trim();


                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }
        /// <summary>
        /// Lists the stations of a pre-pay group through LEstacionDGPrecioP and runs the
        /// per-station update for each one. It returns true when the group has no stations or the
        /// loop finishes, and false if anything inside the try throws.
        /// </summary>
        public Boolean actualiza_lectura_grupo_pre_pago(String ii_grupo_pre_pago, String ii_Fecha, String ii_Actualiza)
        {
            CNL_DB MyCNL_DB = new CNL_DB();

            DataTable MyDT1 = new DataTable();
            String MyWhere = "";
            try
            {
                OleDbDataAdapter myDA;
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand myCommand = conn.CreateCommand();

                    // 09-08-2013 ==> Se va por estación ya que algunas de estas no tienen dispensador
                    myCommand.CommandText = "EXEC LEstacionDGPrecioP ?,?";
                    myCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    // ii_grupo_pre_pago must not be null. Trim runs inside the try, so a null here
                    // ends as a false return.
                    myCommand.Parameters.AddWithValue("@grupo", ii_grupo_pre_pago.Trim());

                    // MyDT1 is replaced with a fresh named table before the first Fill, so it
                    // starts with no rows.
                    MyDT1 = new DataTable(Lee_DTName("DT01"));
                    MyWhere = myCommand.CommandText;
                    myDA = new OleDbDataAdapter();
                    myDA.SelectCommand = myCommand;
                    myDA.Fill(MyDT1);
                    // xRows holds the row count of this first fill only, and it is later used as
                    // the loop bound.
                    long xRows = MyDT1.Rows.Count;
                    String xTOTAL = "";
                    // A group with no stations counts as success and updates nothing.
                    if (xRows <= 0) { return true; }

                    // ESTACIONES 
                    myCommand.CommandText = "EXEC LEstacionDGPrecioP ?,?";

                    MyWhere = myCommand.CommandText;
                    myDA = new OleDbDataAdapter();
                    myDA.SelectCommand = myCommand;
                    // This Fill targets the same MyDT1 that already holds the first result.
                    myDA.Fill(MyDT1);
                    long xRows1 = MyDT1.Rows.Count;

                    // The bound is xRows from the first fill, so the loop visits exactly the first
                    // xRows rows of MyDT1, whatever the second Fill added.
                    for (int i = 0; i < xRows; i++)
                    {
                        // Each result row must carry an estacion_9005 column. The per-station
                        // call's boolean is ignored, so a failed station neither stops the loop
                        // nor changes this method's result. Every station commits in its own
                        // transaction, so stations already updated stay updated if a later step
                        // fails.
                        actualiza_lectura_estacion_Act_I(MyDT1.Rows[i]["estacion_9005"].ToString().Trim(), ii_Fecha, ii_Actualiza, false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from a station call made outside its own try, gives
                // false. Stations processed before it keep their committed changes.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as actualiza_lectura_grupo_pre_pago, but the station list comes from
        /// LEstacionDGBanca. The group code arrives in the parameter named ii_grupo_pre_pago.
        /// </summary>
        public Boolean actualiza_lectura_grupo_banca(String ii_grupo_pre_pago, String ii_Fecha, String ii_Actualiza)
        {
            CNL_DB MyCNL_DB = new CNL_DB();

            DataTable MyDT1 = new DataTable();
            String MyWhere = "";
            try
            {
                OleDbDataAdapter myDA;
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand myCommand = conn.CreateCommand();

                    // 09-08-2013 ==> Se va por estación ya que algunas de estas no tienen dispensador
                    myCommand.CommandText = "EXEC LEstacionDGBanca ?,?";
                    myCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    // A null group throws on Trim inside the try, which gives false.
                    myCommand.Parameters.AddWithValue("@grupo", ii_grupo_pre_pago.Trim());

                    MyDT1 = new DataTable(Lee_DTName("DT01"));
                    MyWhere = myCommand.CommandText;
                    myDA = new OleDbDataAdapter();
                    myDA.SelectCommand = myCommand;
                    myDA.Fill(MyDT1);
                    long xRows = MyDT1.Rows.Count;
                    String xTOTAL = "";
                    // An empty station list returns true without calling any update.
                    if (xRows <= 0) { return true; }

                    // ESTACIONES 
                    myCommand.CommandText = "EXEC LEstacionDGBanca ?,?";

                    MyWhere = myCommand.CommandText;
                    myDA = new OleDbDataAdapter();
                    myDA.SelectCommand = myCommand;
                    // The second Fill adds to the same MyDT1, and the loop below keeps using the
                    // first count.
                    myDA.Fill(MyDT1);
                    long xRows1 = MyDT1.Rows.Count;

                    // Only the first xRows rows are visited, one per station returned by the first
                    // call.
                    for (int i = 0; i < xRows; i++)
                    {
                        // The per-station result is ignored here as well, so a single station's
                        // failure does not make this method return false.
                        actualiza_lectura_estacion_Act_I(MyDT1.Rows[i]["estacion_9005"].ToString().Trim(), ii_Fecha, ii_Actualiza, false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop and returns false. Earlier station updates remain
                // committed.
                return false;
            }
            return true;
        }

        // PROCEDIMIENTO ALMACENADO INTERNO *************************
        public Boolean actualiza_lectura_estacion_Act_I(String ii_estacion, String ii_Fecha, String ii_Actualiza, Boolean ii_DBOpen)
        {
            // ii_estacion and ii_Actualiza must not be null. These lines and the Parse below run
            // before the try, so a null or an unparsable ii_Fecha throws to the caller. Called
            // from the group methods, such an exception lands in their catch and they return
            // false.
            ii_estacion = ii_estacion.Trim();
            ii_Actualiza = ii_Actualiza.Trim();

            // DateTime.Parse reads ii_Fecha under the current culture. The value is later sent as
            // xFecha.ToString(), also in the current culture, so the procedure receives the date
            // re-formatted, not the caller's original text.
            DateTime xFecha = DateTime.Parse(ii_Fecha);

            try
            {
                String MyErrMsg = "";
                Int64 MyRows = 0;
                String MyWhere = "";
                // The connection is independent of any caller's connection, so each station update
                // opens and closes its own.
                using (OleDbConnection miConex2 = new OleDbConnection(MyConnectionString_01))
                {
                    miConex2.Open();
                    // The transaction wraps the single I9005e call, so its changes are committed
                    // or rolled back as one unit.
                    OleDbTransaction myTran = miConex2.BeginTransaction();
                    OleDbCommand myCommand = miConex2.CreateCommand();
                    myCommand.Transaction = myTran;
                    try
                    {
                        MyWhere = "EXEC I9005e ?,?,?,?";
                        MyRows = 0;

                        myCommand.CommandText = MyWhere;
                        // I9005e takes four positional arguments in this order: company, station,
                        // date string, update flag.
                        myCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@estacion", ii_estacion);
                        myCommand.Parameters.AddWithValue("@fecha", xFecha.ToString());
                        myCommand.Parameters.AddWithValue("@actualiza", ii_Actualiza);
                        try
                        {
                            MyRows = myCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                // Rollback errors are swallowed so that the original failure still
                                // ends in a plain false return.
                                myTran.Rollback();
                            }
                            catch (Exception ee)
                            {

                            }
                            MyErrMsg = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            // An execution failure returns false after the rollback attempt. The
                            // error text is not passed back to the caller.
                            return false;
                        }
                        // Commit happens only after ExecuteNonQuery returned without throwing.
                        myTran.Commit();
                    }
                    catch (Exception ex)
                    {
                        // This catches failures from binding the parameters or from Commit itself,
                        // and also tries a rollback.
                        try
                        {
                            myTran.Rollback();
                        }
                        catch (Exception ee)
                        {

                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the connection cannot be opened or the transaction cannot be
                // started. Nothing was written in that case.
                return false;
            }

            // True means the stored procedure ran and its transaction committed. The affected row
            // count is not checked.
            return true;
        }
    }
}
