/*
 * Sells, reprints, queries and cancels vehicle insurance policies for a station. Stored sales are
 * read and written through OleDb stored-procedure text, and the insurer's web service is called
 * with JSON. Factura_SV takes a 19-field pipe-separated trama and checks client, station, insurer
 * and amount limits. It then commits the sale header and the station's next sequence number
 * together, inserts product lines, posts the affiliation, and stores the returned policy in a
 * second transaction. The read methods map procedure rows into ty_Ereg9225a, ty_Ereg9227 and
 * ty_Ereg9227b records, and answers travel back as "@00#...%" on success or "@01#...%" with a
 * message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web;

using Newtonsoft.Json;

namespace TELVADEX
{
    /// <summary>
    /// The only state is the globals field, so each public method opens its own connections and can
    /// be called in any order on one instance.
    /// </summary>
    public class SeguroVehiculo
    {
        /// <summary>
        /// Built once per instance from CNL_DB.LLena_EVGlobales. Every method reads from it the
        /// connection string, company code, MyDB selector, the SInsert and SDuplicate error markers
        /// and the Char_esp set.
        /// </summary>
        public E_VGlobales aa_EVGlobales = (new CNL_DB().LLena_EVGlobales());

        //--Lee Aseguradora
        public ty_Ereg9225a Lee_Aseguradora(string ii_Aseguradora)
        {
            // Reads one insurer row for the configured company by code. The code is upper-cased
            // and trimmed first, and a blank code returns an empty ty_Ereg9225a without touching
            // the database.
            CNL_DB gCNL_DB = new CNL_DB();
            ii_Aseguradora = ii_Aseguradora.ToString().ToUpper().Trim();
            if (ii_Aseguradora == "") return new ty_Ereg9225a();

            ty_Ereg9225a ls_Ereg9225a = new ty_Ereg9225a();
            // Fill adds the result columns to this named table, so the column names read below
            // must match exactly what LAseguradora returns.
            DataTable ldt_Parametros = new DataTable(gCNL_DB.Lee_DTName("DT01"));

            // Any failure inside lands in the empty catch and yields a blank record, so callers
            // cannot tell an error from a missing insurer. This covers opening the connection,
            // running the procedure, a missing column or a failed cast.
            try
            {
                using (OleDbConnection oleDbConnection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    oleDbConnection.Open();

                    // Company and code each sit between single quotes; Sql_Txt doubles any quote
                    // inside the code, e.g. A'B becomes A''B, so it stays one literal.
                    string strSQL_Aseguradora = " exec LAseguradora '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Aseguradora) + "'";

                    OleDbCommand cmd = oleDbConnection.CreateCommand();
                    cmd.CommandText = strSQL_Aseguradora;

                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(ldt_Parametros);

                    // With zero rows the if is skipped and control falls through to the blank
                    // return after the try.
                    long reg = ldt_Parametros.Rows.Count;
                    if (reg > 0)
                    {
                        // Each pass builds a fresh record that replaces the previous one, so with
                        // several rows the returned record carries the last row's values.
                        for (int i = 0; i < reg; i++)
                        {
                            ls_Ereg9225a = new ty_Ereg9225a();
                            // Every text column, including url_9225a, user_9225a and key_9225a, is
                            // upper-cased and trimmed before it is stored.
                            ls_Ereg9225a.compania_9225a = ldt_Parametros.Rows[i]["compania_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.aseguradora_9225a = ldt_Parametros.Rows[i]["aseguradora_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.descr_9225a = ldt_Parametros.Rows[i]["descr_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.proveedor_9225a = ldt_Parametros.Rows[i]["proveedor_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.statu_9225a = ldt_Parametros.Rows[i]["statu_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.url_9225a = ldt_Parametros.Rows[i]["url_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.user_9225a = ldt_Parametros.Rows[i]["user_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.key_9225a = ldt_Parametros.Rows[i]["key_9225a"].ToString().ToUpper().Trim();
                            // The (int) casts unbox directly, so each column must hold an Int32. A
                            // DBNull or any other numeric type throws InvalidCastException, and
                            // the whole read then yields a blank record.
                            ls_Ereg9225a.cantidad_min_9225a = (int)ldt_Parametros.Rows[i]["cantidad_min_9225a"];
                            ls_Ereg9225a.cantidad_max_9225a = (int)ldt_Parametros.Rows[i]["cantidad_max_9225a"];
                            ls_Ereg9225a.valor_min_9225a = (int)ldt_Parametros.Rows[i]["valor_min_9225a"];
                            ls_Ereg9225a.valor_max_9225a = (int)ldt_Parametros.Rows[i]["valor_max_9225a"];
                            ls_Ereg9225a.creado_por_9225a = ldt_Parametros.Rows[i]["creado_por_9225a"].ToString().ToUpper().Trim();
                            // The DateTime casts behave the same way: a null creation or
                            // modification date makes the whole read fail.
                            ls_Ereg9225a.fecha_cre_9225a = (DateTime)ldt_Parametros.Rows[i]["fecha_cre_9225a"];
                            ls_Ereg9225a.modifi_por_9225a = ldt_Parametros.Rows[i]["modifi_por_9225a"].ToString().ToUpper().Trim();
                            ls_Ereg9225a.fecha_mod_9225a = (DateTime)ldt_Parametros.Rows[i]["fecha_mod_9225a"];
                        }
                        return ls_Ereg9225a;
                    }
                }
            }
            catch (Exception) { }
            return new ty_Ereg9225a();
        }

        //--Lee Venta Seguro 
        public ty_Ereg9227 Lee_Venta_Seguro(string ii_MyDB, string ii_Sql_odb, string ii_Sql_pg)
        {
            // Runs the query CNL_DB.Traduce_Db_lee selects for the given MyDB selector and the two
            // query texts, then maps the rows into a ty_Ereg9227.
            CNL_DB gCNL_DB = new CNL_DB();
            DataTable ldt_Parametros = new DataTable(gCNL_DB.Lee_DTName("DT01"));
            ty_Ereg9227 ls_Ereg9227 = new ty_Ereg9227();
            try
            {
                // The table created above is replaced by the one Traduce_Db_lee returns; if that
                // were null, reading Rows would throw and the catch would give a blank record.
                ldt_Parametros = gCNL_DB.Traduce_Db_lee(ii_MyDB, ii_Sql_odb, ii_Sql_pg);
                long reg = ldt_Parametros.Rows.Count;
                // No rows returns a blank ty_Ereg9227 at once, the same convention
                // Lee_Venta_Seguro_XPoliza follows.
                if (reg <= 0) return new ty_Ereg9227();
                for (int i = 0; i < reg; i++)
                {
                    // Only the last row survives the loop, because each pass starts a new record.
                    ls_Ereg9227 = new ty_Ereg9227();
                    ls_Ereg9227.compania_9227 = ldt_Parametros.Rows[i]["compania_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.estacion_9227 = ldt_Parametros.Rows[i]["estacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.sec_pl_9227 = ldt_Parametros.Rows[i]["sec_pl_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.doc_pl_9227 = ldt_Parametros.Rows[i]["doc_pl_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_9227"];
                    ls_Ereg9227.tipo_doc_9227 = ldt_Parametros.Rows[i]["tipo_doc_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.statu_9227 = ldt_Parametros.Rows[i]["statu_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.cliente_9227 = ldt_Parametros.Rows[i]["cliente_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.aseguradora_9227 = ldt_Parametros.Rows[i]["aseguradora_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.plan_9227 = ldt_Parametros.Rows[i]["plan_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.poliza_9227 = ldt_Parametros.Rows[i]["poliza_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.poliza_Ante_9227 = ldt_Parametros.Rows[i]["poliza_Ante_9227"].ToString().ToUpper().Trim();
                    // The decimal and int casts unbox. impuesto_9227, valor_9227 and the int
                    // columns must come back non-null with exactly those types, or the catch
                    // returns a blank record.
                    ls_Ereg9227.impuesto_9227 = (decimal)ldt_Parametros.Rows[i]["impuesto_9227"];
                    ls_Ereg9227.valor_9227 = (decimal)ldt_Parametros.Rows[i]["valor_9227"];
                    ls_Ereg9227.com_fis_9227 = ldt_Parametros.Rows[i]["com_fis_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.rnc_9227 = ldt_Parametros.Rows[i]["rnc_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.serial_9227 = ldt_Parametros.Rows[i]["serial_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.afiliacion_9227 = ldt_Parametros.Rows[i]["afiliacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.terminal_id_9227 = ldt_Parametros.Rows[i]["terminal_id_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.stan_9227 = (int)ldt_Parametros.Rows[i]["stan_9227"];
                    ls_Ereg9227.respuesta_9227 = ldt_Parametros.Rows[i]["respuesta_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.aceptacion_9227 = ldt_Parametros.Rows[i]["aceptacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.respu_por_9227 = ldt_Parametros.Rows[i]["respu_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_respu_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_respu_9227"];
                    ls_Ereg9227.nombre_aut1_9227 = ldt_Parametros.Rows[i]["nombre_aut1_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.nombre_aut2_9227 = ldt_Parametros.Rows[i]["nombre_aut2_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.nombre_aut3_9227 = ldt_Parametros.Rows[i]["nombre_aut3_9227"].ToString().ToUpper().Trim();
                    // The three birth dates and the response date are cast directly too, so a NULL
                    // in any of them fails the whole read.
                    ls_Ereg9227.fecha_nac1_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac1_9227"];
                    ls_Ereg9227.fecha_nac2_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac2_9227"];
                    ls_Ereg9227.fecha_nac3_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac3_9227"];
                    ls_Ereg9227.tipo_9227 = ldt_Parametros.Rows[i]["tipo_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.marca_9227 = ldt_Parametros.Rows[i]["marca_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.modelo_9227 = ldt_Parametros.Rows[i]["modelo_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.ano_9227 = (int)ldt_Parametros.Rows[i]["ano_9227"];
                    ls_Ereg9227.chasis_9227 = ldt_Parametros.Rows[i]["chasis_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.registro_9227 = ldt_Parametros.Rows[i]["registro_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.color_9227 = ldt_Parametros.Rows[i]["color_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.pasajeros_9227 = (int)ldt_Parametros.Rows[i]["pasajeros_9227"];
                    ls_Ereg9227.cilindros_9227 = (int)ldt_Parametros.Rows[i]["cilindros_9227"];
                    ls_Ereg9227.toneladas_9227 = (int)ldt_Parametros.Rows[i]["toneladas_9227"];
                    ls_Ereg9227.uso_9227 = ldt_Parametros.Rows[i]["uso_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.vigencia_ini_9227 = (DateTime)ldt_Parametros.Rows[i]["vigencia_ini_9227"];
                    ls_Ereg9227.vigencia_fin_9227 = (DateTime)ldt_Parametros.Rows[i]["vigencia_fin_9227"];
                    ls_Ereg9227.comentario_9227 = ldt_Parametros.Rows[i]["comentario_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.creado_por_9227 = ldt_Parametros.Rows[i]["creado_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_cre_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_cre_9227"];
                    ls_Ereg9227.modifi_por_9227 = ldt_Parametros.Rows[i]["modifi_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_mod_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_mod_9227"];
                }
                return ls_Ereg9227;
            }
            catch (Exception) { }
            return new ty_Ereg9227();
        }

        //--Factura  Seguro
        public string Factura_SV(DateTime ii_Fecha_Server, ty_EEntrada ii_EEntrada, List<ty_Ereg9225a> ii_LEAseguradora,
                                List<ty_EProveedor> ii_LEProveedor, int ii_MyGBanca)
        {
            // Runs one sale end to end. Each early return gives "@01#Tipo#message%", and the
            // client padron insert is the only database write before the first transaction opens.
            CNL_DB gCNL_DB = new CNL_DB();
            string ls_strSQL = "";
            string ls_MSG = "";
            long ll_Reg = 0;
            long ll_Reg_Det = 0;
            string ls_Sql_3 = "";
            string ls_Sql_pg = "";

            // Filled from the insurer's JSON reply; supplies the values for the policy update and
            // the success payload.
            ty_EPoliza ls_EPoliza = new ty_EPoliza();

            // Data must split on '|' into exactly 19 positional fields, i.e. 18 separators. Empty
            // fields still count, e.g. "a||c" gives three.
            string[] ls_Data = ii_EEntrada.Data.Split('|');
            if (ls_Data.Length != 19) return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Obtener Reservacion %";

            string ls_Estacion = ii_EEntrada.Estacion;
            // Field 0 is kept as the document type for the policy and cash records, while field 2
            // is the identification type sent lower-cased in the JSON.
            string ls_TipoDoc = ls_Data[0].ToString();
            string ls_Aseguradora = ls_Data[1].ToString();
            string ls_Tipo_Doc = ls_Data[2].ToString();
            string ls_Identificacion = ls_Data[3].ToString();
            string ls_Telefono = ls_Data[4].ToString();
            string ls_Email = ls_Data[5].ToString();
            string ls_Motor = ls_Data[6].ToString();
            string ls_Placa = ls_Data[7].ToString();
            string ls_Tipo = ls_Data[8].ToString();
            string ls_Marca = ls_Data[9].ToString();
            string ls_Modelo = ls_Data[10].ToString();
            string ls_Ano = ls_Data[11].ToString();
            string ls_Color = ls_Data[12].ToString();
            string ls_Plan = ls_Data[13].ToString();
            string ls_Monto = ls_Data[14].ToString();
            string ls_Listado = ls_Data[15].ToString();
            // Fields 16 and 17 are used only when the local client lookup fails and field 18 is
            // "X".
            string ls_Nombre = ls_Data[16].ToString();
            string ls_Apellidos = ls_Data[17].ToString();
            string ls_Consul = ls_Data[18].ToString();

            string ls_M_G_Banca = ii_MyGBanca.ToString();
            string ls_Cliente_Nat = "";
            string ls_Nombre_N = "";
            string ls_Apellidos_N = "";
            // Lee_Datos_Cliente_Local reports whether the identification is known locally and
            // returns the names by ref.
            if (!gCNL_DB.Lee_Datos_Cliente_Local(ls_Identificacion, ref ls_Nombre_N, ref ls_Apellidos_N))
            {
                // llena los datos del padron si se tomaron esto rectifica la info en el cliente local
                if (ls_Consul.ToString().Trim().ToUpper() == "X")
                {
                    // The trama's names become the names for the sale record and the JSON, and the
                    // "X" flag is passed on to the padron insert.
                    gCNL_DB.Inserta_Cliente_Padron(ls_Identificacion, ls_Nombre, ls_Apellidos, ls_Telefono, ls_Email, ls_Consul);
                    ls_Nombre_N = ls_Nombre;
                    ls_Apellidos_N = ls_Apellidos;
                }
                else
                {
                    // With no local client and no "X" flag there are no names to use, so the sale
                    // stops before any database write.
                    ls_MSG = "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Datos Del Cliente %";
                    return ls_MSG;
                }
            }
            else
            {
                // A known client still goes through Inserta_Cliente_Padron, with the local names,
                // the trama's phone and email, and an empty flag.
                gCNL_DB.Inserta_Cliente_Padron(ls_Identificacion, ls_Nombre_N, ls_Apellidos_N, ls_Telefono, ls_Email, "");
            }
            string ls_Provincia_Estacion = "";
            // The station's province later becomes the client address in the request sent to the
            // insurer.
            if (!gCNL_DB.Lee_Provincia_Estacion(ls_Estacion, ref ls_Provincia_Estacion))
            {
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Datos De La Estacion %";
                return ls_MSG;
            }
            // Pasa_Aseguradora picks the insurer from the list the caller loaded; a blank
            // aseguradora_9225a is treated as no match.
            ty_Ereg9225a ls_EAseguradora = gCNL_DB.Pasa_Aseguradora(ii_LEAseguradora, ls_Aseguradora);
            if (ls_EAseguradora.aseguradora_9225a == "")
            {
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Reservacion %";
                return ls_MSG;
            }
            // Valida el limite de la estacion
            ty_EEstacion ls_EEstacion = gCNL_DB.Lee_Estacion_Work(ls_Estacion, "B");
            // The station record supplies the sales ceiling max_se_9005 and the running total
            // TVenta_0 used in the limit check below.
            if (ls_EEstacion == null)
            {
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Control Maximo De Estacion %";
                return ls_MSG;
            }
            // Lib_BELRELOR.val_qui_D converts the amount text from field 14. The original text,
            // not this decimal, is what goes into the SQL later.
            Decimal fl_Monto = new Lib_BELRELOR().val_qui_D(ls_Monto);
            //--> Chequea el minimo del plan.
            if (fl_Monto < ls_EAseguradora.valor_min_9225a)
            {
                // valor_min_9225a is an int. With a comma-grouping culture, 1500 formats as 1,500,
                // and 0 prints as 0 because of the last 0 digit.
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Esta Transaccion No Alcanza el Minimo de:  " + ls_EAseguradora.valor_min_9225a.ToString("####,###,##0") + " Permitido Para Esta Aseguradora(9225a) %";
                return ls_MSG;
            }
            //--> chequea el maximo de la aseguradora.
            if (fl_Monto > ls_EAseguradora.valor_max_9225a)
            {
                // Both insurer limits are inclusive: an amount equal to valor_min_9225a or
                // valor_max_9225a passes both checks.
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Excede En " + (ls_EAseguradora.valor_max_9225a - fl_Monto).ToString("####,###,##0") + " El Maximo Permitido Para Esta Aseguradora(9225a) %";
                return ls_MSG;
            }
            // Adds this sale to what the station already sold. With max_se_9005 at 100000 and
            // TVenta_0 at 95000, an 8000 sale totals 103000 and is refused with 3,000 shown; a
            // total exactly at the maximum is allowed.
            Decimal lm_Maximo = ls_EEstacion.max_se_9005;
            Decimal lm_TVenta_0 = ls_EEstacion.TVenta_0;
            if ((lm_TVenta_0 + fl_Monto) > lm_Maximo)
            {
                Decimal lm_Vtas = ((lm_TVenta_0 + fl_Monto) - lm_Maximo);
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Excede Maximo Permitido En La Estacion Por : " + lm_Vtas.ToString("####,###,##0") + " %";
                return ls_MSG;
            }
            // Pasa el propveedor
            string ls_Proveedor = ls_EAseguradora.proveedor_9225a;
            // The provider is matched by the code stored on the insurer record; its
            // secuencia_9224a names the station sequence that numbers the document.
            ty_EProveedor ls_EProveedor = gCNL_DB.Busca_EProveedor_Ori(ii_LEProveedor, ls_Proveedor);
            if (ls_EProveedor == null)
            {
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Este Proveedor No Esta Disponible" + ls_Proveedor + "%";
                return ls_MSG;
            }
            long ll_Secuencia = 0;
            string ls_Fecha = "";
            // A false result is treated as the sequence not being defined for this station.
            // Otherwise the current number and a date text come back by ref, and ls_Fecha later
            // goes unchanged into IR9227 and I9015.
            bool lb_Est_E = gCNL_DB.Lee_Sec_Est_E(ls_Estacion, ls_EProveedor.secuencia_9224a, ref ll_Secuencia, ref ls_Fecha);
            if (!lb_Est_E)
            {
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#La Secuencia " + ls_EProveedor.secuencia_9224a + " No Esta Definida En Esta Estacion %";
                return ls_MSG;
            }
            string ls_Cod_Plan_Asg = "";
            string[] la_Plan = null;
            // The array maps model and plan to plan values. Element 0 is the insurer plan code
            // sent in the JSON; element 1 goes to U9227_UT and the payload, and element 2 only to
            // the payload.
            la_Plan = gCNL_DB.Lee_Cod_Asg_Plan(ls_Modelo, ls_Plan);
            ls_Cod_Plan_Asg = la_Plan[0];

            // prepara la grabacion
            bool lb_Ok = false;
            string ls_Sec_1 = "";
            string ls_Sec_2 = "";
            string ls_Sec_3 = "";
            // The server time is formatted once as yyyy/MM/dd HH:mm:ss. It is reused in IR9227
            // and, after re-parsing, in I9015, so both rows carry the same timestamp.
            string ls_Sec_4 = ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss");
            // Collects product descriptions while the lines are inserted; they become the
            // productos list of the JSON request.
            List<string> ls_Productos_Seguro = new List<string>();
            String ls_Conexion = @aa_EVGlobales.ConnectionString_01;
            
            try
            {
                using (OleDbConnection oleDbConnection = new OleDbConnection(ls_Conexion))
                {
                    //abre conexion
                    oleDbConnection.Open();
                    // The first transaction covers only the header insert and the sequence update,
                    // so the document number and the stored counter commit or roll back together.
                    OleDbTransaction dbTSql_2 = oleDbConnection.BeginTransaction();
                    OleDbCommand dbComm_2 = oleDbConnection.CreateCommand();
                    dbComm_2.Transaction = dbTSql_2;
                    try
                    {
                        // The value read is the last number used, so the document takes the next
                        // one, e.g. 41 read gives 42 on the first attempt.
                        ll_Secuencia = ll_Secuencia + 1;
                        // Company, station and sequence name are kept here for the ESec_Est call
                        // after the loop.
                        ls_Sec_2 = "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ls_Estacion) + "','" + ls_EProveedor.secuencia_9224a + "'";
                        // Runs the header insert (IR9227) until it succeeds. A failure whose
                        // message contains both the configured insert text and the duplicate text,
                        // but not "IB_REG9227", goes back to the top of the loop and runs the
                        // insert again with the next sequence number. Any other failure rolls back
                        // and returns.
                        do
                        {
                            // Both are reset on every pass, so a retry after a duplicate starts
                            // from a clean state.
                            ll_Reg = 0;
                            lb_Ok = false;
                            // Rebuilds the remaining IR9227 parameters from the current number, so
                            // each retry gets new station-number values, e.g. station E01 and
                            // number 42 give E01-42 in three places. Literal 1900/01/01 dates,
                            // empty strings and zeros fill the other columns, and the client name
                            // is the names and surnames joined by one space.
                            ls_Sec_3 = "'" + ls_Sec_4 + "','" + ls_Fecha + "','','" + Sql_Txt(ls_Identificacion) + "','" + Sql_Txt(ls_Aseguradora) + "','" + Sql_Txt(ls_Plan) + "','" + Sql_Txt(ls_Estacion) + "-" + ll_Secuencia.ToString() + "','',0,'"
                                + Sql_Txt(ls_Monto) + "','','','" + Sql_Txt(ls_Estacion) + "-" + ll_Secuencia.ToString() + "','" + Sql_Txt(ls_Estacion) + "-" + ll_Secuencia.ToString() + "','',0,'','','','1900/01/01','','"
                                + Sql_Txt(ls_Nombre_N) + " " + Sql_Txt(ls_Apellidos_N) + "','','1900/01/01','1900/01/01','1900/01/01','" + Sql_Txt(ls_Tipo) + "','" + Sql_Txt(ls_Marca) + "','" + Sql_Txt(ls_Modelo) + "','"
                                + Sql_Txt(ls_Ano) + "','" + Sql_Txt(ls_Motor) + "','" + Sql_Txt(ls_Placa) + "','" + Sql_Txt(ls_Color) + "',0,0,0,'" + Sql_Txt(ls_Cod_Plan_Asg) + "','1900/01/01','1900/01/01','','" + Sql_Txt(ii_EEntrada.Usuario) + "'";
                            // Pads the number to twelve digits, e.g. 42 becomes 000000000042. This
                            // string is the document key reused by the product lines, U9227_UT,
                            // I9015 and the payload.
                            ls_Sec_1 = ll_Secuencia.ToString("000000000000");
                            ls_strSQL = " IR9227 '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ls_Estacion) + "','" + ls_EProveedor.secuencia_9224a + "','" + ls_Sec_1 + "'," + ls_Sec_3;
                            dbComm_2.CommandText = ls_strSQL;
                            try
                            {
                                ll_Reg = dbComm_2.ExecuteNonQuery();
                                lb_Ok = true;
                            }
                            catch (Exception Excep_02A)
                            {
                                //--> Espero por sqls insert Violates Primary Key duplicao no valido
                                String StrMsg_2 = Excep_02A.Message.ToString().ToUpper().Trim();
                                // IndexOf on the upper-cased message is case-sensitive, so SInsert
                                // and SDuplicate only match when they are configured in upper
                                // case.
                                int nmerr_2 = StrMsg_2.IndexOf(aa_EVGlobales.SInsert);
                                int nmerr_3 = StrMsg_2.IndexOf(aa_EVGlobales.SDuplicate);
                                int nmerr_3a = StrMsg_2.IndexOf("IB_REG9227");
                                // continue jumps to the while (!lb_Ok) test, which is still true,
                                // so the body repeats; the loop has no attempt counter and keeps
                                // climbing for as long as the duplicate error recurs.
                                if (nmerr_2 >= 0 && nmerr_3 >= 0 && nmerr_3a < 0) { ll_Secuencia = ll_Secuencia + 1; continue; }
                                // The rollback sits in its own try so that a failed rollback
                                // cannot hide the message returned next.
                                try { dbTSql_2.Rollback(); } catch (Exception) { }
                                // A message naming IB_REG9227 gets its own text asking the user to
                                // try again, instead of the generic header error.
                                if (nmerr_3a >= 0)
                                {
                                    ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Se Duplico El Serial, Trate De Nuevo%";
                                    return ls_MSG;
                                }
                                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Encabezado del Ticket%";
                                return ls_MSG;
                            }
                        } while (!lb_Ok);
                        // nueva secuencia
                        ls_strSQL = " exec ESec_Est " + ls_Sec_2 + "," + ll_Secuencia.ToString();
                        dbComm_2.CommandText = ls_strSQL;
                        try
                        {
                            ll_Reg = dbComm_2.ExecuteNonQuery();
                            lb_Ok = true;
                        }
                        catch (Exception)
                        {
                            try { dbTSql_2.Rollback(); } catch (Exception) { }
                            ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar la secuencia Documento%";
                            return ls_MSG;
                        }
                        //  Commit hasta aqui
                        dbTSql_2.Commit();
                    }
                    catch (Exception)
                    {
                        // Takes failures not handled above, such as a failing Commit, and rolls
                        // back the same transaction.
                        try { dbTSql_2.Rollback(); } catch (Exception) { }
                        ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar Detalle Linea, %";
                        return ls_MSG;
                    }
                    // Product codes come comma-separated in field 15, e.g. "P1,P2" gives two lines
                    // keyed by the same twelve-digit document number; an empty list skips this
                    // step.
                    if (ls_Listado.Trim() != "")
                    {
                        string[] ls_Det = ls_Listado.Split(',');
                        foreach (string Det in ls_Det)
                        {
                            string ls_Desc = "";
                            // Returns the tariff for this plan and product and fills the
                            // description by ref; the description is collected even when the
                            // insert below fails.
                            Decimal lm_Tarifa = gCNL_DB.Lee_Tarifa_Productos(ls_Plan, Det, ref ls_Desc);
                            ls_Productos_Seguro.Add(ls_Desc);
                            // The tariff is written with decimal.ToString(), so its decimal
                            // separator follows the current culture.
                            ls_strSQL = " IR9227b '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ls_Estacion) + "','" + ls_EProveedor.secuencia_9224a + "','" + ls_Sec_1 + "','" + Sql_Txt(Det) + "','" + lm_Tarifa.ToString() + "'";
                            string ls_Insert = "";
                            // These inserts go through CNL_DB.Ejecuta_Insert, not dbComm_2, and
                            // run after the first transaction has committed. A failure only sets
                            // ls_MSG and the loop goes on.
                            if (!gCNL_DB.Ejecuta_Insert(ls_strSQL, ref ls_Insert))
                            {
                                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar Detalle Linea, %";
                            }
                        }
                    }
                    //  aqui se trata de llamar la solicitud a la aseguradora
                    try
                    {
                        //--Envio de trama
                        E_EnviaTrama_seg ls_DatosJson = new E_EnviaTrama_seg();
                        // Builds the affiliation request from the resolved names, the station
                        // province as address and the vehicle data; brand and model are sent as
                        // descriptions looked up from their codes.
                        E_cliente cliente = new E_cliente();
                        E_vehiculo vehiculo = new E_vehiculo();
                        string ls_URL = ls_EAseguradora.url_9225a + "/afiliacion";
                        cliente.nombres = ls_Nombre_N;
                        cliente.apellidos = ls_Apellidos_N;
                        cliente.tipo_identificacion = ls_Tipo_Doc.ToLower();
                        cliente.identificacion = ls_Identificacion;
                        cliente.telefono = ls_Telefono;
                        // A blank email is replaced by a fixed default, so the request always
                        // carries one.
                        if (ls_Email.Trim() == "") ls_Email = "correo_general@correo.example";
                        cliente.email = ls_Email;
                        cliente.direccion = ls_Provincia_Estacion;
                        ls_DatosJson.cliente = cliente;
                        // The chasis field is filled from trama field 6, the same value written to
                        // IR9227 next to the plate.
                        vehiculo.chasis = ls_Motor;
                        vehiculo.placa = ls_Placa;
                        vehiculo.marca = gCNL_DB.Lee_Descr_Marca(ls_Marca);
                        vehiculo.modelo = gCNL_DB.Lee_Descr_Modelo(ls_Modelo);
                        vehiculo.color = ls_Color;
                        vehiculo.year = ls_Ano;
                        ls_DatosJson.vehiculo = vehiculo;
                        ls_DatosJson.plan = ls_Cod_Plan_Asg;
                        ls_DatosJson.productos = new List<string>();
                        // productos is always a list, empty when no product was given, so it
                        // serializes as [] rather than null.
                        if (ls_Productos_Seguro.Count > 0) ls_DatosJson.productos = ls_Productos_Seguro;
                        string ls_Envia = JsonConvert.SerializeObject(ls_DatosJson);
                        CNL_WS_GN gcnl_ws = new CNL_WS_GN();
                        // Posts the JSON to url_9225a plus /afiliacion/ and passes user_9225a
                        // along. A null reply marks a failed call, and ls_MSG may hold the reason.
                        string ls_SD = gcnl_ws.Lee_URL_SDom("POST", ls_EAseguradora.url_9225a + "/afiliacion/", ls_Envia, ls_EAseguradora.user_9225a, "anyType", ref ls_MSG);
                        if (ls_SD == null)
                        {
                            // By now the header and sequence are committed, and these returns
                            // leave them as written.
                            if (ls_MSG.Trim() != "") return "@01#" + ii_EEntrada.Tipo + "#" + ls_MSG + "%";
                            return "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener la Afiliacion %";
                        }
                        string ls_Str_D = ls_SD.ToString();
                        // The reply is passed through Borra_Char_Esp with the configured Char_esp
                        // set before being deserialized into ty_EPoliza.
                        string ls_SD_Limpio = new Lib_BELRELOR().Borra_Char_Esp(ls_SD, aa_EVGlobales.Char_esp);
                        ls_EPoliza = JsonConvert.DeserializeObject<ty_EPoliza>(ls_SD_Limpio);
                        // An error flag set in the reply returns the insurer's message; a reply
                        // that fails to parse throws into the catch below.
                        if (ls_EPoliza.error)
                        {
                            ls_MSG = ls_EPoliza.message;
                            return "@01#" + ii_EEntrada.Tipo + "#" + ls_MSG + "%";
                        }
                    }
                    catch (Exception Excep_09)
                    {
                        // Uses the one-argument Borra_Char_Esp overload on the exception text
                        // before wrapping it in the error format.
                        ls_MSG = new Lib_BELRELOR().Borra_Char_Esp(Excep_09.Message);
                        return "@01#" + ii_EEntrada.Tipo + "#" + ls_MSG.Trim() + "%";
                    }
                    //  aqui se transfiere la respuesta llego aqui se trata de grabar la secuencia
                    try
                    {
                        // A second transaction on the same connection groups the policy update
                        // and, for an accepted reply, the cash record.
                        OleDbTransaction dbTSql_9 = oleDbConnection.BeginTransaction();
                        OleDbCommand dbComm_9 = oleDbConnection.CreateCommand();
                        dbComm_9.Transaction = dbTSql_9;
                        try
                        {
                            ls_Sec_2 += ",'" + ls_Sec_1 + "'";
                            string ls_Estado = "";
                            // Only a message of OK, in any case and ignoring surrounding spaces,
                            // sets estado to X; any other text still reaches U9227_UT with an
                            // empty estado.
                            if (ls_EPoliza.message.Trim().ToUpper() == "OK") ls_Estado = "X";
                            // Writes to the header keyed by ls_Sec_1: policy number, affiliation
                            // id, plan values, the message, and the creation and validity dates
                            // formatted yyyy-MM-dd HH:mm:ss.
                            ls_strSQL = " U9227_UT '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ls_Estacion) + "','" + ls_EProveedor.secuencia_9224a + "','" + ls_Sec_1
                                + "','" + ls_Estado + "','" + Sql_Txt(ls_TipoDoc) + "','" + Sql_Txt(ls_EPoliza.poliza) + "','" + Sql_Txt(ls_EPoliza.id_afi) + "','" + Sql_Txt(la_Plan[1].ToString()) + "','" 
                                + Sql_Txt(ls_Cod_Plan_Asg.ToString()) + "','" + ls_EPoliza.creada.ToString("yyyy-MM-dd HH:mm:ss") + "','" + ls_EPoliza.vigencia_ini.ToString("yyyy-MM-dd HH:mm:ss")
                                + "','" + ls_EPoliza.vigencia_fin.ToString("yyyy-MM-dd HH:mm:ss") + "','" + Sql_Txt(ls_EPoliza.message) + "'";
                            dbComm_9.CommandText = ls_strSQL;
                            ll_Reg_Det = dbComm_9.ExecuteNonQuery();
                            ls_Sql_3 = "";
                            // The success payload has nine '|' fields ended by '^': sequence name,
                            // document number, affiliation id, policy, validity start and end,
                            // plan code, then la_Plan elements 1 and 2. The validity dates use the
                            // default DateTime.ToString, so their format follows the current
                            // culture.
                            ls_Sql_pg = ls_EProveedor.secuencia_9224a.ToString().Trim() + "|" + ls_Sec_1.ToString().Trim() + "|" + ls_EPoliza.id_afi.Trim() + "|" + ls_EPoliza.poliza.ToString().Trim() + "|" + ls_EPoliza.vigencia_ini.ToString().Trim()
                                + "|" + ls_EPoliza.vigencia_fin.ToString().Trim() + "|" + ls_Cod_Plan_Asg.ToString().Trim() + "|" + la_Plan[1].ToString().Trim() + "|" + la_Plan[2].ToString().Trim() + "^";
                            Lib_BELRELOR gLib_BELRELOR = new Lib_BELRELOR();

                            //--> funcion dual por si el mensaje no vino OK
                            if (ls_Estado == "X")
                            {
                                // The cash record is written only for accepted sales, with the
                                // stored server time re-parsed from ls_Sec_4 and formatted with
                                // dashes instead of slashes.
                                ls_strSQL = "I9015 '"
                                    + aa_EVGlobales.Compania + "','"
                                    + Sql_Txt(ls_Estacion) + "','"
                                    + ls_EProveedor.secuencia_9224a + "','"
                                    + ls_Sec_1 + "','"
                                    + DateTime.Parse(ls_Sec_4).ToString("yyyy-MM-dd HH:mm:ss") + "','"
                                    + ls_Fecha + "','"
                                    + Sql_Txt(ls_TipoDoc) + "','X','D','','" + Sql_Txt(ls_Monto) + "',0,'" + Sql_Txt(ii_EEntrada.Usuario) + "'";
                                dbComm_9.CommandText = ls_strSQL;
                                ll_Reg_Det = dbComm_9.ExecuteNonQuery();
                                lb_Ok = true;
                            }

                            // One commit covers U9227_UT and, when it was written, I9015.
                            dbTSql_9.Commit();
                        }
                        catch (Exception Excep_03)
                        {
                            String StrMsg1_2 = Excep_03.Message.ToString().ToUpper().Trim();
                            // The rollback is guarded so that its own failure does not replace the
                            // message returned.
                            try { dbTSql_9.Rollback(); } catch (Exception) { }
                            ls_MSG = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Encabezado del Ticket%";
                            return ls_MSG;
                        }
                    }
                    catch (Exception)
                    {
                        // Reached if BeginTransaction or CreateCommand for the second transaction
                        // throws.
                        ls_MSG = "@01#" + ii_EEntrada.Tipo + "#25 Tiene Problema Al Grabar Detalle Linea%";
                        return ls_MSG;
                    }
                }

                // Reached only when no step returned early. A reply without OK also ends here with
                // @00, since only the insurer's error flag is treated as failure.
                return "@00#" + ii_EEntrada.Tipo + "#" + ls_Sql_pg + "%";

            }
            catch (Exception ex_2)
            {
                // Catches failures outside the inner handlers, such as opening the connection, and
                // returns the exception text after Borra_Char_Esp.
                ls_MSG = new Lib_BELRELOR().Borra_Char_Esp(ex_2.Message, aa_EVGlobales.Char_esp);
                ls_MSG = "@01#" + ii_EEntrada.Tipo + "#" + ls_MSG.Trim() + "%";
                return ls_MSG;
            }
        }

        //--Anula  Seguro
        public string Anula_Seguro(string ii_usuario, ty_Ereg9225a ii_EAseguradora, E_ASeguro ii_ASeguro, ref string rr_MSG)
        {
            // Cancels an affiliation by sending DELETE with the lower-cased, trimmed affiliation
            // id as JSON. Only after the insurer accepts does it mark the local sale cancelled
            // through Anula_Reg9227.
            String urlser = ii_EAseguradora.url_9225a + "/afiliacion/" ;
            ty_EAnulaSeguro gAnulaSeguro = new ty_EAnulaSeguro();
            gAnulaSeguro.id_afi = ii_ASeguro.Afiliacion.Trim().ToLower();
            string ls_Envia = JsonConvert.SerializeObject(gAnulaSeguro);
            //--Extraccion de consulta empresa seguro
            CNL_WS_GN gcnl_ws = new CNL_WS_GN();
            // rr_MSG is the caller's own string, so any text Lee_URL_SDom leaves there is also
            // what the caller sees.
            string ls_SD = gcnl_ws.Lee_URL_SDom("DELETE", urlser, ls_Envia, ii_EAseguradora.user_9225a, "anyType", ref rr_MSG);
            
            if (ls_SD == null)
            {
                 if (rr_MSG.Trim() != "") return "@01#" + rr_MSG + "%";
                 return "@01#No Pudo Anular la Afiliacion %";
            }
            string ls_Str_D = ls_SD.ToString();
            // The reply is cleaned with the configured Char_esp and read as ty_EResp_AnulaSeguro
            // for its error and message fields.
            string ls_SD_Limpio = new Lib_BELRELOR().Borra_Char_Esp(ls_SD, aa_EVGlobales.Char_esp);
            ty_EResp_AnulaSeguro ls_gAnulaSeguro = new ty_EResp_AnulaSeguro();
            ls_gAnulaSeguro = JsonConvert.DeserializeObject<ty_EResp_AnulaSeguro>(ls_SD_Limpio);
            if (ls_gAnulaSeguro.error)
            {
                rr_MSG = ls_gAnulaSeguro.message;
                return "@01#" + rr_MSG + "%";
            }
            // The local update uses the sale serial from ii_ASeguro, not the affiliation id sent
            // to the insurer; if it fails, the insurer side is already cancelled.
            if(Anula_Reg9227(ii_ASeguro.Serial,ii_usuario)) return"@00#Afiliacion Anulada";
            return "@01#No Pudo Actualizar Afiliacion Anulada";
        }

        //--Consulta  Seguro
        public string Consulta_Seguro(ty_Ereg9225a ii_EAseguradora, E_ASeguro ii_ASeguro, ref string rr_MSG)
        {

            // Queries an affiliation with GET, putting the lower-cased, trimmed id in the path and
            // sending an empty body.
            String urlser = ii_EAseguradora.url_9225a + "/afiliacion/" + ii_ASeguro.Afiliacion.Trim().ToLower() ;
            string ls_SD = new CNL_WS_GN().Lee_URL_SDom("GET", urlser, "", ii_EAseguradora.user_9225a, "anyType", ref rr_MSG);
            if (ls_SD == null)
            {
                if (rr_MSG.Trim() != "") return "@01#" + rr_MSG + "%";
                return "@01#No Pudo Consultar la Afiliacion %";
            }
            string ls_Str_D = ls_SD.ToString();
            string ls_SD_Limpio = new Lib_BELRELOR().Borra_Char_Esp(ls_SD, aa_EVGlobales.Char_esp);
            ty_EResp_AnulaSeguro ls_gAnulaSeguro = new ty_EResp_AnulaSeguro();
            // The reply is read with the cancellation response type only to check its error flag
            // and message.
            ls_gAnulaSeguro = JsonConvert.DeserializeObject<ty_EResp_AnulaSeguro>(ls_SD_Limpio);
            if (ls_gAnulaSeguro.error)
            {
                rr_MSG = ls_gAnulaSeguro.message;
                return "@01#" + rr_MSG + "%";
            }

            // Success returns an empty string rather than an @00 string, so callers treat empty as
            // found and not in error.
            return "";
        }

        //--Anula  Archivo Seguro
        public bool Anula_Reg9227(string ii_serial, string ii_Usuario)
        {
            // Marks a sale cancelled by serial and removes its cash record in one transaction,
            // returning true only when both statements ran and the commit went through.
            long ll_Reg = 0;
            try
            {
                using (OleDbConnection dbCnn_3 = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {//Actualiza
                        // U9227A receives company, serial and user; serial and user have their
                        // quotes doubled by Sql_Txt.
                        string ls_Sql = " exec U9227A '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_serial) + "','" + Sql_Txt(ii_Usuario) + "'";
                        ll_Reg = 0;
                        dbCnn_3.Open();
                        OleDbTransaction dbTSql_3 = dbCnn_3.BeginTransaction();
                        OleDbCommand dbComm_3 = dbCnn_3.CreateCommand();
                        dbComm_3.Transaction = dbTSql_3;
                        try
                        {
                            dbComm_3.CommandText = ls_Sql;
                            ll_Reg = dbComm_3.ExecuteNonQuery();
                            // A zero row count means no sale matched the serial; that case rolls
                            // back and returns false.
                            if (ll_Reg > 0)
                            {
                                //elimina caja Local
                                ls_Sql = " exec B9015_9227 '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_serial) + "'";
                                dbComm_3.CommandText = ls_Sql;
                                // The row count of B9015_9227 is not checked, so a sale without a
                                // cash record still commits as cancelled.
                                ll_Reg = dbComm_3.ExecuteNonQuery();
                                dbTSql_3.Commit();
                                return true;
                            }
                            dbTSql_3.Rollback();
                            Console.WriteLine("No Pudo Actualizar Afiliacion Anulada");
                            return false;;
                        }
                        catch (Exception Excep_1A)
                        {
                            // If this Rollback throws, the outer catches turn that into false as
                            // well.
                            dbTSql_3.Rollback();
                            return false;
                        }
                    }
                    catch (Exception Excep_2A)
                    {
                        // Reached when Open or BeginTransaction throws.
                        return false;
                    }
                }
            }
            catch (Exception Excep_3A)
            {
                return false;
            }
        }

        //--Lee Venta Seguro X Poliza
        public ty_Ereg9227 Lee_Venta_Seguro_XPoliza(string ii_Poliza)
        {
            // Reads the sale header for a policy number through LVentaSeguro_XPoliza, with the
            // configured MyDB selector and an empty second query text, mapping columns exactly as
            // Lee_Venta_Seguro does.
            CNL_DB gCNL_DB = new CNL_DB();
            DataTable ldt_Parametros = new DataTable(gCNL_DB.Lee_DTName("DT01"));
            ty_Ereg9227 ls_Ereg9227 = new ty_Ereg9227();
            try
            {
                
                string ls_Sql = "LVentaSeguro_XPoliza '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Poliza) + "'";
                string ls_Sql_pg = "";
                ldt_Parametros = gCNL_DB.Traduce_Db_lee(aa_EVGlobales.MyDB, ls_Sql, ls_Sql_pg);
                long reg = ldt_Parametros.Rows.Count;
                // No rows and any exception both yield a blank record; Lee_ReImpresoSeguro and
                // Lee_Poliza treat an empty compania_9227 as no sale found.
                if (reg <= 0) return new ty_Ereg9227();
                for (int i = 0; i < reg; i++)
                {
                    // Several matching rows leave the last row's values in the returned record.
                    ls_Ereg9227 = new ty_Ereg9227();
                    ls_Ereg9227.compania_9227 = ldt_Parametros.Rows[i]["compania_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.estacion_9227 = ldt_Parametros.Rows[i]["estacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.sec_pl_9227 = ldt_Parametros.Rows[i]["sec_pl_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.doc_pl_9227 = ldt_Parametros.Rows[i]["doc_pl_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_9227"];
                    ls_Ereg9227.tipo_doc_9227 = ldt_Parametros.Rows[i]["tipo_doc_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.statu_9227 = ldt_Parametros.Rows[i]["statu_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.cliente_9227 = ldt_Parametros.Rows[i]["cliente_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.aseguradora_9227 = ldt_Parametros.Rows[i]["aseguradora_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.plan_9227 = ldt_Parametros.Rows[i]["plan_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.poliza_9227 = ldt_Parametros.Rows[i]["poliza_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.poliza_Ante_9227 = ldt_Parametros.Rows[i]["poliza_Ante_9227"].ToString().ToUpper().Trim();
                    // As in Lee_Venta_Seguro, each direct cast needs a non-null value of that
                    // exact type, or the whole read returns blank.
                    ls_Ereg9227.impuesto_9227 = (decimal)ldt_Parametros.Rows[i]["impuesto_9227"];
                    ls_Ereg9227.valor_9227 = (decimal)ldt_Parametros.Rows[i]["valor_9227"];
                    ls_Ereg9227.com_fis_9227 = ldt_Parametros.Rows[i]["com_fis_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.rnc_9227 = ldt_Parametros.Rows[i]["rnc_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.serial_9227 = ldt_Parametros.Rows[i]["serial_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.afiliacion_9227 = ldt_Parametros.Rows[i]["afiliacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.terminal_id_9227 = ldt_Parametros.Rows[i]["terminal_id_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.stan_9227 = (int)ldt_Parametros.Rows[i]["stan_9227"];
                    ls_Ereg9227.respuesta_9227 = ldt_Parametros.Rows[i]["respuesta_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.aceptacion_9227 = ldt_Parametros.Rows[i]["aceptacion_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.respu_por_9227 = ldt_Parametros.Rows[i]["respu_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_respu_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_respu_9227"];
                    ls_Ereg9227.nombre_aut1_9227 = ldt_Parametros.Rows[i]["nombre_aut1_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.nombre_aut2_9227 = ldt_Parametros.Rows[i]["nombre_aut2_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.nombre_aut3_9227 = ldt_Parametros.Rows[i]["nombre_aut3_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_nac1_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac1_9227"];
                    ls_Ereg9227.fecha_nac2_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac2_9227"];
                    ls_Ereg9227.fecha_nac3_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_nac3_9227"];
                    ls_Ereg9227.tipo_9227 = ldt_Parametros.Rows[i]["tipo_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.marca_9227 = ldt_Parametros.Rows[i]["marca_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.modelo_9227 = ldt_Parametros.Rows[i]["modelo_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.ano_9227 = (int)ldt_Parametros.Rows[i]["ano_9227"];
                    ls_Ereg9227.chasis_9227 = ldt_Parametros.Rows[i]["chasis_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.registro_9227 = ldt_Parametros.Rows[i]["registro_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.color_9227 = ldt_Parametros.Rows[i]["color_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.pasajeros_9227 = (int)ldt_Parametros.Rows[i]["pasajeros_9227"];
                    ls_Ereg9227.cilindros_9227 = (int)ldt_Parametros.Rows[i]["cilindros_9227"];
                    ls_Ereg9227.toneladas_9227 = (int)ldt_Parametros.Rows[i]["toneladas_9227"];
                    ls_Ereg9227.uso_9227 = ldt_Parametros.Rows[i]["uso_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.vigencia_ini_9227 = (DateTime)ldt_Parametros.Rows[i]["vigencia_ini_9227"];
                    ls_Ereg9227.vigencia_fin_9227 = (DateTime)ldt_Parametros.Rows[i]["vigencia_fin_9227"];
                    ls_Ereg9227.comentario_9227 = ldt_Parametros.Rows[i]["comentario_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.creado_por_9227 = ldt_Parametros.Rows[i]["creado_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_cre_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_cre_9227"];
                    ls_Ereg9227.modifi_por_9227 = ldt_Parametros.Rows[i]["modifi_por_9227"].ToString().ToUpper().Trim();
                    ls_Ereg9227.fecha_mod_9227 = (DateTime)ldt_Parametros.Rows[i]["fecha_mod_9227"];
                }
                return ls_Ereg9227;
            }
            catch (Exception) { }
            return new ty_Ereg9227();
        }

        //--Lee Productos Seguro
        public List<ty_Ereg9227b> Lee_Productos_Seguro(string ii_Usuario, string ii_Secuencia, string ii_documento)
        {
            // Lists the product lines of one sale through LProductos_VentaSeguro, passing company,
            // the first argument, the sequence and the document number.
            CNL_DB gCNL_DB = new CNL_DB();
            DataTable ldt_Parametros = new DataTable(gCNL_DB.Lee_DTName("DT01"));
            List<ty_Ereg9227b> ls_Lista = new  List<ty_Ereg9227b>();
            try
            {
                
                string ls_Sql = "LProductos_VentaSeguro '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Usuario) + "','" + Sql_Txt(ii_Secuencia) + "','" + Sql_Txt(ii_documento) + "'";
                string ls_Sql_pg = "";
                ldt_Parametros = gCNL_DB.Traduce_Db_lee(aa_EVGlobales.MyDB, ls_Sql, ls_Sql_pg);
                long reg = ldt_Parametros.Rows.Count;
                // No rows and any failure both return a new empty list, never null.
                if (reg <= 0) return new List<ty_Ereg9227b>();
                for (int i = 0; i < reg; i++)
                {
                    ty_Ereg9227b ls_Ereg9227b = new ty_Ereg9227b();
                    ls_Ereg9227b.compania_9227b = ldt_Parametros.Rows[i]["compania_9227b"].ToString().ToUpper().Trim();
                    ls_Ereg9227b.estacion_9227b = ldt_Parametros.Rows[i]["estacion_9227b"].ToString().ToUpper().Trim();
                    ls_Ereg9227b.sec_pl_9227b = ldt_Parametros.Rows[i]["sec_pl_9227b"].ToString().ToUpper().Trim();
                    ls_Ereg9227b.doc_pl_9227b = ldt_Parametros.Rows[i]["doc_pl_9227b"].ToString().ToUpper().Trim();
                    // producto_9727b carries the product code and descr_9227j its description;
                    // Lee_Poliza joins the first, Lee_ReImpresoSeguro the second.
                    ls_Ereg9227b.producto_9727b = ldt_Parametros.Rows[i]["producto_9727b"].ToString().ToUpper().Trim();
                    // tarifa_9227b must come back as a non-null decimal; otherwise the cast throws
                    // and the whole list is dropped, not just that row.
                    ls_Ereg9227b.tarifa_9227b = (decimal)ldt_Parametros.Rows[i]["tarifa_9227b"];
                    ls_Ereg9227b.descr_9227j = ldt_Parametros.Rows[i]["descr_9227j"].ToString().ToUpper().Trim();
                    ls_Lista.Add(ls_Ereg9227b);
                }
                return ls_Lista;
            }
            catch (Exception) { }
            return new List<ty_Ereg9227b>();
        }

        //--Lee Descripcion Categoria X Cod En Aseguradora , reciclado de BD
        public string Lee_Descr_Categoria_XCodEnAseg(string ii_Cod)
        {
            // Looks up one description by code through LDescrCatDeCodEnAseg for the configured
            // company.
            CNL_DB gCNL_DB = new CNL_DB();
            DataTable ldt_Parametros = new DataTable(gCNL_DB.Lee_DTName("DT01"));
            
            try
            {
                string ls_Sql = "LDescrCatDeCodEnAseg '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Cod) + "'";
                string ls_Sql_pg = "";
                ldt_Parametros = gCNL_DB.Traduce_Db_lee(aa_EVGlobales.MyDB, ls_Sql, ls_Sql_pg);
                long reg = ldt_Parametros.Rows.Count;
                if (reg <= 0) return "";
                // The loop returns on its first pass, so only the first row's descr_9227h is ever
                // used.
                for (int i = 0; i < reg; i++)
                {
                    return ldt_Parametros.Rows[i]["descr_9227h"].ToString().ToUpper().Trim();
                }
            }
            catch (Exception) { }
            // An empty string stands for both no row and any failure.
            return "";
        }

        //--Reimpreso de Seguro
        public string Lee_ReImpresoSeguro(DateTime ii_Fecha_Server, ty_EEntrada ii_EEntrada, List<ty_Ereg9225a> ii_LEAseguradora,
                                List<ty_EProveedor> ii_LEProveedor, int ii_MyGBanca)
        {
            // Rebuilds the print data of an existing sale from one trama field, the policy number,
            // without contacting the insurer.
            CNL_DB gCNL_DB = new CNL_DB();
            string ls_MSG = "";
            ty_EPoliza ls_EPoliza = new ty_EPoliza();

            string[] ls_Data = ii_EEntrada.Data.Split('|');
            // The trama must hold exactly one field, so any '|' in it fails this check.
            if (ls_Data.Length != 1) return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Obtener Seguro %";

            string ls_Estacion = ii_EEntrada.Estacion;
            string ls_Poliza = ls_Data[0].ToString();
            string ls_M_G_Banca = ii_MyGBanca.ToString();

            ty_Ereg9227 ls_Ereg9227 = new ty_Ereg9227();
            List<ty_Ereg9227b> ls_Ereg9227b = new List<ty_Ereg9227b>();

            ls_Ereg9227 = Lee_Venta_Seguro_XPoliza(ls_Poliza);
            if (ls_Ereg9227.compania_9227.Trim() == "") { return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Poliza en Qjm %"; }
            // Product lines are read with the station as first argument and the sale's sequence
            // and document numbers.
            ls_Ereg9227b = Lee_Productos_Seguro(ls_Estacion, ls_Ereg9227.sec_pl_9227, ls_Ereg9227.doc_pl_9227);

            
            ty_Ereg9225a ls_EAseguradora = gCNL_DB.Pasa_Aseguradora(ii_LEAseguradora, ls_Ereg9227.aseguradora_9227);
            string ls_Plan_Asegur = "";
            string ls_Desc_Marca = gCNL_DB.Lee_Descr_Marca(ls_Ereg9227.marca_9227.ToString().Trim()).ToUpper();
            string ls_Desc_Modelo = gCNL_DB.Lee_Descr_Modelo(ls_Ereg9227.modelo_9227.ToString().Trim()).ToUpper();
            // The sale's uso_9227 code is turned into a category description; a failed lookup
            // gives an empty field.
            string ls_Desc_Catego = Lee_Descr_Categoria_XCodEnAseg(ls_Ereg9227.uso_9227) .ToString().Trim().ToUpper();
            string ls_Descr_Listado = "";
            // Joins the product descriptions with commas, e.g. lines A and B give A,B; no lines
            // leave the field empty.
            if (ls_Ereg9227b.Count > 0)
            {
                int nn = 0;
                foreach (ty_Ereg9227b eReg in ls_Ereg9227b)
                {
                    if (nn == 0) ls_Descr_Listado = eReg.descr_9227j;
                    else ls_Descr_Listado += "," + eReg.descr_9227j;
                    nn++;
                }
            }
            // Payload order: insurer description, sequence, document, sale date as dd/MM/yyyy
            // HH:mm:ss, client, nombre_aut2, brand and model descriptions, chasis_9227,
            // registro_9227, year, amount, policy, category, validity dates in default format,
            // nombre_aut1, insurer phone, email and products, ended by '^'.
            string ls_Sql_pg = ls_EAseguradora.descr_9225a.ToString().Trim() + "|" + ls_Ereg9227.sec_pl_9227.ToString().Trim() + "|"
                + ls_Ereg9227.doc_pl_9227.ToString().Trim() + "|" + ls_Ereg9227.fecha_9227.ToString("dd/MM/yyyy HH:mm:ss").Trim() + "|"
                + ls_Ereg9227.cliente_9227.Trim() + "|" + ls_Ereg9227.nombre_aut2_9227.Trim() + "|" + ls_Desc_Marca + "|"
                + ls_Desc_Modelo + "|" + ls_Ereg9227.chasis_9227 + "|" + ls_Ereg9227.registro_9227 + "|"
                + ls_Ereg9227.ano_9227.ToString() + "|" + ls_Ereg9227.color_9227 + "|" + ls_Ereg9227.valor_9227.ToString()
                + "|" + ls_Ereg9227.poliza_9227 + "|" + ls_Desc_Catego + "|" + ls_Ereg9227.vigencia_ini_9227.ToString().Trim()
                + "|" + ls_Ereg9227.vigencia_fin_9227.ToString().Trim() + "|" + ls_Ereg9227.nombre_aut1_9227.ToString().Trim() + "|"
                + ls_EAseguradora.telefono_9225a.ToString().Trim() + "|" + ls_EAseguradora.email_9225a.ToString().Trim() + "|"
                + ls_Descr_Listado.ToString().Trim() + "^";
            return "@00#" + ii_EEntrada.Tipo + "#" + ls_Sql_pg + "%";

        }

        //--Consulta Póliza
        public string Lee_Poliza(DateTime ii_Fecha_Server, ty_EEntrada ii_EEntrada, List<ty_Ereg9225a> ii_LEAseguradora,
                                List<ty_EProveedor> ii_LEProveedor, int ii_MyGBanca)
        {
            // Returns the stored details of a sale found by policy number, with codes next to
            // their descriptions and the client's local data, again without calling the insurer.
            CNL_DB gCNL_DB = new CNL_DB();
            string ls_MSG = "";
            ty_EPoliza ls_EPoliza = new ty_EPoliza();

            string[] ls_Data = ii_EEntrada.Data.Split('|');
            if (ls_Data.Length != 1) return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Obtener Seguro %";

            string ls_Estacion = ii_EEntrada.Estacion;
            string ls_Poliza = ls_Data[0].ToString();
            string ls_M_G_Banca = ii_MyGBanca.ToString();

            ty_Ereg9227 ls_Ereg9227 = new ty_Ereg9227();
            List<ty_Ereg9227b> ls_Ereg9227b = new List<ty_Ereg9227b>();

            ls_Ereg9227 = Lee_Venta_Seguro_XPoliza(ls_Poliza);
            if (ls_Ereg9227.compania_9227.Trim() == "") { return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Poliza en Qjm %"; }
            ls_Ereg9227b = Lee_Productos_Seguro(ls_Estacion, ls_Ereg9227.sec_pl_9227, ls_Ereg9227.doc_pl_9227);


            ty_Ereg9225a ls_EAseguradora = gCNL_DB.Pasa_Aseguradora(ii_LEAseguradora, ls_Ereg9227.aseguradora_9227);
            string ls_Plan_Asegur = "";
            string ls_Desc_Marca = gCNL_DB.Lee_Descr_Marca(ls_Ereg9227.marca_9227.ToString().Trim()).ToUpper();
            string ls_Desc_Modelo = gCNL_DB.Lee_Descr_Modelo(ls_Ereg9227.modelo_9227.ToString().Trim()).ToUpper();
            string ls_Desc_Plan = gCNL_DB.Lee_Descr_Plan(ls_Ereg9227.aseguradora_9227.ToString().Trim(), ls_Ereg9227.plan_9227.ToString().Trim()).ToUpper();
            string ls_Desc_TipoVeh = gCNL_DB.Lee_Descr_TipoVehiculo(ls_Ereg9227.tipo_9227.ToString().Trim()).ToUpper();
            string ls_Descr_Listado = "";
            if (ls_Ereg9227b.Count > 0)
            {
                int nn = 0;
                foreach (ty_Ereg9227b eReg in ls_Ereg9227b)
                {
                    // Joins product codes rather than descriptions, e.g. P1,P2.
                    if (nn == 0) ls_Descr_Listado = eReg.producto_9727b;
                    else ls_Descr_Listado += "," + eReg.producto_9727b;
                    nn++;
                }
            }
            //--Datos del cliente
            string ls_nombre = "";
            string ls_apellido = "";
            string ls_tipoiden = "";
            string ls_telefono = "";

            // The boolean result is not checked; the four strings start empty, and whatever they
            // hold afterwards goes into the payload.
            gCNL_DB.Lee_Datos_Cliente_Local(ls_Ereg9227.cliente_9227.Trim(), ref ls_nombre, ref ls_apellido, ref ls_tipoiden, ref ls_telefono);



            // Each code is followed by its description, for insurer, plan, vehicle type, brand and
            // model. Then come year, color, amount, chassis, registration, client id, names, id
            // type, client phone, insurer phone and email, and products, ended by '^'.
            string ls_Sql_pg = ls_EAseguradora.aseguradora_9225a.ToString().Trim() + "|" + ls_EAseguradora.descr_9225a.ToString().Trim() + "|"
                + ls_Ereg9227.plan_9227 + "|" + ls_Desc_Plan + "|" + ls_Ereg9227.tipo_9227 + "|" + ls_Desc_TipoVeh + "|"
                + ls_Ereg9227.marca_9227.ToString().Trim() + "|" + ls_Desc_Marca + "|"
                + ls_Ereg9227.modelo_9227.ToString().Trim() + "|" + ls_Desc_Modelo + "|"
                + ls_Ereg9227.ano_9227.ToString() + "|" + ls_Ereg9227.color_9227 + "|" + ls_Ereg9227.valor_9227.ToString()
                + "|" + ls_Ereg9227.chasis_9227 + "|" + ls_Ereg9227.registro_9227 + "|" + ls_Ereg9227.cliente_9227.Trim()
                + "|" + ls_nombre.Trim() + "|" + ls_apellido.Trim() + "|" + ls_tipoiden.Trim() + "|" + ls_telefono.Trim()
                + "|" + ls_EAseguradora.telefono_9225a.ToString().Trim() + "|" + ls_EAseguradora.email_9225a.ToString().Trim() + "|"
                + ls_Descr_Listado.ToString().Trim() + "^";
            return "@00#" + ii_EEntrada.Tipo + "#" + ls_Sql_pg + "%";

        }

        //--Escapa las comillas de un valor de texto para SQL
        private string Sql_Txt(string ii_Valor)
        {
            // Null becomes an empty string, so callers can pass unset fields without checking
            // first.
            if (ii_Valor == null) return "";
            // Doubles each single quote, e.g. O'NEIL becomes O''NEIL, so the value stays one
            // quoted literal in the concatenated command text.
            return ii_Valor.Replace("'", "''");
        }
    }
}
