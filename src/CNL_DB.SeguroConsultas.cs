/*
 * Reads insurance-simulator catalogs and reference data, and writes two kinds of setup rows, all
 * through OLE DB. Each method opens its own connection and binds positional parameters through
 * Agrega_Parametro. Most calls send CNL_DB.MyCompania first. Each method fills a DataTable whose
 * name comes from Lee_DTName. The list readers turn the rows into one string: records are split by
 * $, fields by |, and the whole is wrapped as @00#TAG#...% on success or @01#TAG#message% on
 * failure. The writers run one statement inside a transaction and return an empty string on commit
 * or error text otherwise. The methods share no state besides the connection strings and the
 * company value, and they can be called in any order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {

        /// <summary>
        /// Returns true when reg9005Q holds at least one row for the current company and the given
        /// station. It returns false when there are no rows, and also when opening, querying or
        /// filling throws, because the catch discards the exception. The caller cannot tell those
        /// two false cases apart.
        /// </summary>
        public Boolean Existe_Pase_Version(string ii_Estacion)
        {
            Lib_BELRELOR Utilidades = new Lib_BELRELOR();
            string Lq_SQL = "";
            // Lee_DTName is called with an empty string here, while the other methods pass DT01.
            // Its result only names the DataTable, after a DT01 prefix, and plays no part in the
            // query.
            string Ls_Version = Lee_DTName("");

            string Ls_FechaActual = "";
            DataTable tabla = new DataTable("DT01" + Ls_Version);
            try
            {
                long Li_NoReg;

                #region "Variables Base de Datos MasterSystem"
                // The using block closes the connection before the rows are counted. The DataTable
                // still holds the filled rows after the connection is disposed.
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // OLE DB binds ? placeholders by position, not by name. The two
                    // Agrega_Parametro calls below must therefore stay in this order: company,
                    // then station.
                    Lq_SQL = " select * from  reg9005Q  where compania_9005Q =  ? and  estacion_9005Q =  ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_Estacion);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
                #endregion

                #region Cuenta Regs leidos
                // Only the row count matters here; the columns selected with * are never read.
                Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                {
                    return false;
                }
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                
            }
            return false;
        } // Existe_Pase_Version

        #region "9005_0011-0005_2505_2502_0013"

        //RESTABLECE DE VALOR POR DEFECTO
        public Boolean Reestrablece_Valor_Defecto_9027(
            String ii_Estacion,
            Int32 ii_Dia_Semana,
            String ii_FNombre_Real,
            String ii_Usuario)
        {
            // Runs the UValor_Defecto_9027 procedure inside one transaction and returns true only
            // on the path that commits. On every failure path it builds a line from the station
            // and the upper-cased exception message, passes that line and ii_FNombre_Real to
            // Libreria.GrabaFile_Disco, and reaches the final return false.
            string Lq_SQL = "";
            string Ls_Error = "";
            Boolean Lb_Retorno1 = false;
            Lib_BELRELOR Libreria = new Lib_BELRELOR();

            // The station is normalized before it is used in the call and in error text. For
            // example, " ab1 " becomes "AB1".
            ii_Estacion = ii_Estacion.ToUpper().Trim();

#region "Actualiza M9027"
            long Li_NoReg = 0;
            string Ls_Retorno = "";
            try
            {
#region Trans SQL
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction Tr_SQLTran;
                        // The command below must get this transaction through cmd.Transaction. OLE
                        // DB refuses to execute a command on a connection with a pending
                        // transaction unless the command is enlisted in it.
                        Tr_SQLTran = cn.BeginTransaction();
                        OleDbCommand cmd = cn.CreateCommand();
                        cmd.Transaction = Tr_SQLTran;
#region Proc Transaccion

                        // The procedure is called without an EXEC keyword. Its four placeholders
                        // are bound in this order: company, station, weekday number, user.
                        // ii_FNombre_Real is never sent to the database.
                        Lq_SQL = " UValor_Defecto_9027 ?,?,?, ?" ; 

                        Li_NoReg = 0;
                        cmd.CommandText = Lq_SQL;
                        Agrega_Parametro(cmd, CNL_DB.MyCompania);
                        Agrega_Parametro(cmd, ii_Estacion);
                        Agrega_Parametro(cmd, ii_Dia_Semana);
                        Agrega_Parametro(cmd, ii_Usuario);
                        try
                        {
                            // The result depends only on whether execution and commit throw.
                            // Li_NoReg does not change it, so a call that affects zero rows still
                            // returns true.
                            Li_NoReg = cmd.ExecuteNonQuery();

                            // Commit sits in the same try as execution. A failed commit therefore
                            // also leads to the rollback attempt and the GrabaFile_Disco call
                            // below.
                            Tr_SQLTran.Commit();
                            return true;
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // Rollback errors are swallowed, so the text passed on below comes
                                // from the original exception, not from the rollback.
                                Tr_SQLTran.Rollback();
                            }
                            catch (Exception Exrb1)
                            {
                            }

                            // Example: station AB1 with message "Timeout expired" gives "AB1
                            // TIMEOUT EXPIRED".
                            Ls_Error = ii_Estacion + " " + e.Message.ToString().ToUpper().Trim();
                            Lb_Retorno1 = Libreria.GrabaFile_Disco(ii_FNombre_Real, Ls_Error);
                        }
#endregion
                    }
                    catch (Exception ex)
                    {
                        // Catches failures from opening the connection or starting the
                        // transaction, before any command has run. It reports them in the same
                        // station-plus-message format.
                        Ls_Error = ii_Estacion + " " + ex.Message.ToString().ToUpper().Trim();
                        Lb_Retorno1 = Libreria.GrabaFile_Disco(ii_FNombre_Real, Ls_Error);
                    }
                }
#endregion
            }
            catch (Exception e)
            {

                // The outermost catch takes anything raised outside the inner blocks, such as an
                // error while the using block disposes the connection.
                Ls_Error = ii_Estacion + " " + e.Message.ToString().ToUpper().Trim();
                Lb_Retorno1 = Libreria.GrabaFile_Disco(ii_FNombre_Real, Ls_Error);
            }
#endregion


            // Reached only after an exception has been caught and handed to GrabaFile_Disco.
            return false;
        } // Reestrablece_Valor_Defecto_9027
        
        /// <summary>
        /// Calls LTipo_Doc with the company and the document type. It returns the trimmed,
        /// upper-cased grupo_0013 of the first row and ignores any further rows. An empty result
        /// and any exception both return an empty string.
        /// </summary>
        public String Lee_Grupo_TipoDocumento(String ii_TipoDocumento)
        {
            string Lq_SQL = "";
            String Ls_grupoSucursal = "";
            // Unlike Existe_Pase_Version, this passes DT01 to Lee_DTName and uses the result as
            // the table name directly.
            string Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);
            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // This is also a bare procedure call with no EXEC. Its placeholders are bound
                    // as company, then document type.
                    Lq_SQL = " LTipo_Doc ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_TipoDocumento);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Registros
                // The empty-string return for no rows is the same value as the error return at the
                // end, so a caller sees both cases the same way.
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                {
                    return "";
                }

#endregion

                // Only row 0 is read. A database null in grupo_0013 becomes an empty string,
                // because DBNull.ToString returns "".
                Ls_grupoSucursal = tabla.Rows[0]["grupo_0013"].ToString().ToUpper().Trim();

                return Ls_grupoSucursal;

            }
            catch (Exception ex)
            {
               
            }
            return "";
        } // Lee_Grupo_TipoDocumento
        #endregion

        #region "Simulador"

        public String  Lee_Aseguradora_Directo(
            Boolean  ii_Directo,
            System.Collections.Generic.List<ty_Ereg9225a> ii_LEAseguradora)
        {
            try
            {
                // i is the number of fields per entry. It sizes Lq_Row and bounds the inner loop,
                // so adding a field means raising i and filling the new slot.
                int i = 4;
                String[] Lq_Row = new String[i];


                String Ls_Dato = "";
                // Lb_Primera is set once for the whole list, not once per entry. It removes the
                // separator only before the very first field of the whole output.
                Boolean Lb_Primera = true;

                String Lq_Datos = "";
                String Ls_NomCampo = "";
                foreach (ty_Ereg9225a ArrEREG9225 in ii_LEAseguradora)
                {
                    Lq_Row = new String[i];
                    // Only aseguradora_9225a goes through ToString. The three text fields are
                    // assigned as they are, and a null one concatenates as empty.
                    Lq_Row[0] = ArrEREG9225.aseguradora_9225a.ToString();
                    Lq_Row[1] = ArrEREG9225.descr_9225a;
                    Lq_Row[2] = ArrEREG9225.telefono_9225a;
                    Lq_Row[3] = ArrEREG9225.email_9225a;

                    Ls_NomCampo = "";
                    int it;
                    for (it = 0; it < i; it++)
                    {
                        // Separator rule: the first field of each entry gets $, every other field
                        // gets |, and the first field overall gets nothing. For example, entries
                        // (1,A,T1,E1) and (2,B,T2,E2) become 1|A|T1|E1$2|B|T2|E2.
                        Ls_Dato = "|";
                        if (it == 0)
                            Ls_Dato = "$";
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Dato = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Dato + Lq_Row[it];
                    } // fin for it
                    Lq_Datos = Lq_Datos + Ls_NomCampo;

                } // fin foreach

                #region Cuenta Regs leidos

                // An empty list with ii_Directo true gives @00#LAS#%, a success envelope with no
                // records. With ii_Directo false it gives an empty string.
                if (ii_Directo)
                    Lq_Datos = "@00#LAS#" + Lq_Datos + "%";
                return Lq_Datos;
                #endregion
            }
            catch (Exception ex)
            {
                // A failure, such as a null list that makes the foreach throw, returns the @01
                // envelope only in direct mode. Otherwise control falls through to the empty
                // string.
                if (ii_Directo)
                    return "@01#LAS#Tiene Problema Al Leer Aseguradora%";
            }
            return "";
        } // Lee_Aseguradora_Directo

        public String Lee_Plan_Aseguradora_Local(
            ty_EEntrada ii_EEntrada)
        {

            String Ls_Retorno = ii_EEntrada.Data;
            // A blank code is rejected before any connection opens. This message uses
            // ii_EEntrada.Tipo as its tag, while the later messages in this method use the fixed
            // tag LAS1.
            if (Ls_Retorno == "")
                return "@01#" + ii_EEntrada.Tipo + "#La Aseguradora No Puede Estar En Blanco %";

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // This call uses exec, unlike the bare procedure calls in the methods above.
                    // The placeholders are bound as company, then insurer code.
                    Lq_SQL = " exec LPlan_Aseguradora ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Retorno);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                // No rows gives an @01 message that names the insurer code. That message differs
                // from the generic read-failure message at the end of the method.
                if (Li_NoReg <= 0)
                    return "@01#LAS1#No Existen Planes Para Esta Aseguradora: " + Ls_Retorno + " Activo%";
#endregion

                int i = 3;  // en este caso cada registro cuenta con 3 campos para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                // Lb_Primera spans all rows. For example, rows (P1,BASICO,500) and (P2,FULL,900)
                // give P1|BASICO|500$P2|FULL|900.
                Lb_Primera = true;

                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    Lq_Row[0] = tabla.Rows[ik]["plan_9227g"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["descr_9227g"].ToString().ToUpper().Trim();
                    Lq_Row[2] = tabla.Rows[ik]["tarifa_9227g"].ToString().ToUpper().Trim();
               
                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                Lq_Datos = "@00#LAS1#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                // The exception is discarded and control falls through to the generic LAS1 failure
                // message.
                int jk = 0;
            }

            return "@01#LAS1#Tiene Problema Al Leer Los Planes de Esta Aseguradora%";
        }// Lee_Plan_Aseguradora_Local

        /// <summary>
        /// Lists every vehicle type that LTipo_Vehiculo returns for the company, as tipo|descr
        /// records. ii_Directo chooses the output form: true wraps both success and errors in LAS2
        /// envelopes. False returns the bare record string, or an empty string for no rows and for
        /// failures.
        /// </summary>
        public String Lee_Tipo_Vehiculo_Local(
            Boolean ii_Directo)
        {

            #region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // Only the company is sent. Every active type comes back, with no filter from
                    // the caller.
                    Lq_SQL = " exec LTipo_Vehiculo ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                
                // In non-direct mode an empty string means "no rows" here and "read failed"
                // further down, so the two cannot be told apart.
                if (Li_NoReg <= 0)
                {
                    if (ii_Directo)
                        return "@01#LAS2#No Existen Tipos de Vehiculos Activos%";

                    return "";
                }
                #endregion

                int i = 2;  // en este caso cada registro cuenta con 2 campo para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                // For example, rows (1,CARRO) and (2,MOTOR) give 1|CARRO$2|MOTOR.
                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    Lq_Row[0] = tabla.Rows[ik]["tipo_9227f"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["descr_9227f"].ToString().ToUpper().Trim();
                
                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                // Non-direct callers get the record string without the @00 header or the trailing
                // %.
                if (ii_Directo)
                    Lq_Datos = "@00#LAS2#" + Lq_Datos + "%";
                
                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            if (ii_Directo)
                return "@01#LAS2#Tiene Problema Al Leer Tipo de Vehiculos Activos%";

            return "";

        }// Lee_Tipo_Vehiculo_Local

        public String Lee_Marcas_Local(
            ty_EEntrada ii_EEntrada)
        {

            String Ls_Retorno = ii_EEntrada.Data;
            if (Ls_Retorno == "")
                return "@01#" + ii_EEntrada.Tipo + "#El Tipo Vehiculo No Puede Estar En Blanco %";

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    Lq_SQL = " exec LMarcas ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Retorno);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                // The no-rows message does not repeat the type code that was searched.
                if (Li_NoReg <= 0)
                    return "@01#LAS3#No Existen Marcas Activas%";
#endregion

                int i = 2;  // en este caso cada registro cuenta con 2 campo para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    Lq_Row[0] = tabla.Rows[ik]["marca_9227d"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["descr_9227d"].ToString().ToUpper().Trim();

                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                Lq_Datos = "@00#LAS3#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "@01#LAS3#Tiene Problema Al Leer Marcas Activas%";
        } // Lee_Marcas_Local

        public String Lee_Modelos_Local(
            ty_EEntrada ii_EEntrada)
        {
            String[] a = ii_EEntrada.Data.Split('|');
            String Ls_Marca = a[0].ToString().Trim();
            String Ls_TipoVehiculo = a[1].ToString().Trim();

            // The brand is checked before the type, so when both are blank only the brand message
            // comes back.
            if (Ls_Marca == "")
                return "@01#" + ii_EEntrada.Tipo + "#La Marca No Puede Estar En Blanco %";

            if (Ls_TipoVehiculo == "")
                return "@01#" + ii_EEntrada.Tipo + "#El Tipo De Vehiculo No Puede Estar En Blanco %";

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // Placeholders are bound as company, brand, vehicle type, in the order of the
                    // Agrega_Parametro calls below.
                    Lq_SQL = " exec LModelos ?, ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Marca);
                    Agrega_Parametro(cmd, Ls_TipoVehiculo);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                // The no-rows message names both codes, so the caller can show which combination
                // had no models.
                if (Li_NoReg <= 0)
                    return "@01#LAS4#No Existen Modelos Para Esta Marca: " + Ls_Marca + " Con Este Tipo de Vehiculo: " + Ls_TipoVehiculo + " Activo%";                    
#endregion

                int i = 2;  // en este caso cada registro cuenta con 2 campo para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    // Records are modelo|descr. For example, rows (M1,SEDAN) and (M2,PICKUP) give
                    // M1|SEDAN$M2|PICKUP.
                    Lq_Row[0] = tabla.Rows[ik]["modelo_9227e"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["descr_9227e"].ToString().ToUpper().Trim();

                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                Lq_Datos = "@00#LAS4#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "@01#LAS4#Tiene Problema Al Leer Los Modelos De Esta Marca%";

        } // Lee_Modelos_Local

        public String Lee_Datos_Cedula_Local(
            ty_EEntrada ii_EEntrada)
        {
            String Ls_Identificacion = ii_EEntrada.Data;
            if (Ls_Identificacion == "")
                return "@01#" + ii_EEntrada.Tipo + "#La Identificacion No Puede Estar En Blanco %";

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                // This is the same connection and procedure that Lee_Datos_Cliente_Local uses, so
                // the two methods always read the same source.
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_NL_SP))
                {
                    cn.Open();
                    // LCedula takes the identification as its only parameter.
                    Lq_SQL = " exec LCedula ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, Ls_Identificacion);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return "@01#LAS5#No Existe Informacion Para Esta Identificacion: " + Ls_Identificacion + " Activo%";                    
#endregion

                int i = 5;  // en este caso cada registro cuenta con 5 campos para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                // If LCedula returns several rows for one identification, all of them are sent,
                // with $ between records.
                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    Lq_Row[0] = tabla.Rows[ik]["nombres_9701"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["apellido1_9701"].ToString().ToUpper().Trim();
                    Lq_Row[2] = tabla.Rows[ik]["apellido2_9701"].ToString().ToUpper().Trim();
                    Lq_Row[3] = tabla.Rows[ik]["telefono_9701"].ToString().ToUpper().Trim();
                    // Email is upper-cased like every other field, so the caller receives it in
                    // capitals.
                    Lq_Row[4] = tabla.Rows[ik]["email_9701"].ToString().ToUpper().Trim();

                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                Lq_Datos = "@00#LAS5#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "@01#LAS5#Tiene Problema Al Leer Los Datos de Esta Cedula%";

        } // Lee_Datos_Cedula_Local

        /// <summary>
        /// Data must be modelo|plan. As in Lee_Modelos_Local, a value without a | throws before the
        /// try. LTarifa is called with company, model and plan, and only tarifa_9227i is read from
        /// each row.
        /// </summary>
        public String Lee_Tarifa_Local(
            ty_EEntrada ii_EEntrada)
        {
            String[] a = ii_EEntrada.Data.Split('|');
            String Ls_Modelo = a[0].ToString().Trim();
            String Ls_Plan = a[1].ToString().Trim();

            if (Ls_Modelo == "")
                return "@01#" + ii_EEntrada.Tipo + "#El Modelo No Puede Estar En Blanco %";

            // The model is validated before the plan, so a blank model hides a blank plan.
            if (Ls_Plan == "")
                return "@01#" + ii_EEntrada.Tipo + "#El Plan No Puede Estar En Blanco %";


#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    Lq_SQL = " exec LTarifa ?, ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Modelo);
                    Agrega_Parametro(cmd, Ls_Plan);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return "@01#LAS6#No Existen Tarifas Para Este Modelo: " + Ls_Modelo + " Con Este Plan: " + Ls_Plan + " Activo%";                    
#endregion

                // With one field per row, every row after the first starts with $. For example,
                // tarifas 1500 and 1750 give @00#LAS6#1500$1750%.
                int i = 1;  // en este caso cada registro cuenta con 1 campo para extraer
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    Lq_Row[0] = tabla.Rows[ik]["tarifa_9227i"].ToString().ToUpper().Trim();

                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }

                Lq_Datos = "@00#LAS6#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "@01#LAS6#Tiene Problema Al Leer Las Tarifas%";

        } // Lee_Tarifa_Local

        
        /// <summary>
        /// Runs the same LCedula lookup on the NL_SP connection as Lee_Datos_Cedula_Local, but
        /// reports through ref parameters and a boolean. On true, rr_Nombre and rr_Apellido come
        /// from the first row only. On false, both keep the caller's values unless an exception is
        /// thrown between the two assignments below.
        /// </summary>
        public Boolean Lee_Datos_Cliente_Local(
                String  ii_Identificacion,
            ref String  rr_Nombre, 
            ref String  rr_Apellido)
        {
#region "Parametros"
            // A blank identification returns false before any connection opens; the ref values are
            // left unchanged.
            if (ii_Identificacion == "")
                return false;

            #endregion

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_NL_SP))
                {
                    cn.Open();
                    Lq_SQL = " exec LCedula ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, ii_Identificacion);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return false;
#endregion
#region Guarda Campos
                // rr_Nombre is assigned before rr_Apellido. If reading the surname columns throws,
                // rr_Nombre has already changed even though the method returns false.
                rr_Nombre     = tabla.Rows[0]["nombres_9701"].ToString().ToUpper().Trim();
                // The surnames are joined with one space, so PEREZ and GOMEZ give "PEREZ GOMEZ". A
                // blank second surname leaves a trailing space, as in "PEREZ ".
                rr_Apellido   = tabla.Rows[0]["apellido1_9701"].ToString().ToUpper().Trim() 
                              + " "  
                              + tabla.Rows[0]["apellido2_9701"].ToString().ToUpper().Trim();
#endregion
                return true;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }
            return false;
        } // Lee_Datos_Cliente_Local

        /// <summary>
        /// Finds the province description for a station through LProv_xEstacion, sending company
        /// and station. On success it writes descr_2012b of the first row into rr_Provincia. A
        /// blank station, no row or any exception returns false and leaves rr_Provincia unchanged.
        /// </summary>
        public Boolean Lee_Provincia_Estacion(
                String  ii_Estacion,
            ref String  rr_Provincia)
        {

#region "Parametros"
            if (ii_Estacion == "")
                return false;
#endregion

#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    Lq_SQL = " exec LProv_xEstacion ?, ?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_Estacion);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return false;
#endregion
#region Guarda Campos
                // Only the first row is used if the station maps to several.
                rr_Provincia = tabla.Rows[0]["descr_2012b"].ToString().ToUpper().Trim();
#endregion
                return true;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }
            return false;

        } // Lee_Provincia_Estacion
        #endregion

        #region "Actualiza Grupo Precios y Pagos"
        public string Inserta_GruPrecioPago_Domino(
             ty_Pago ii_EPago,
             string  ii_usuario,
             string  ii_mode)
        {
            Boolean Lb_Retorno = false;
            String Ls_Retorno = "";
            long Li_NoReg = 0;
            String Lq_SQL = "";

            // The branch below overwrites this initial value in every case.
            string Ls_Procedimiento = "I9008j";

            // Only the exact value "a" selects I9008j. Any other value, including "m", another
            // case or null, selects U9008j.
            if(ii_mode == "a")
            {
                Ls_Procedimiento = "I9008j";
            }
            else
            {
                Ls_Procedimiento = "U9008j";
            }
            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();

                    OleDbTransaction Tr_SQLTran;
                    // The command is enlisted in this transaction on the next lines. OLE DB
                    // requires that enlistment before a command can run while the transaction is
                    // open.
                    Tr_SQLTran = cn.BeginTransaction();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.Transaction = Tr_SQLTran;
                    try
                    {                       
                        // There are twelve placeholders. They must match the twelve
                        // Agrega_Parametro calls below one for one, in the procedure's parameter
                        // order, because OLE DB binds by position.
                        Lq_SQL = 
                            "EXEC " + Ls_Procedimiento + 
                            " ?"  +
                            ",? "  +
                            ",? "  +
                            ",? "  +
                            ",?"  +
                            ",?"  +
                            ",?"  +
                            ",?"  +
                            ",?"  +
                            ",?"  +
                            ",?"  +
                            ",?";

                        Li_NoReg = 0;
                        Lb_Retorno = false;

                        cmd.CommandText = Lq_SQL;
                        // The bind order is company, grupo_pre_pago, grupo, statu, precio_quini
                        // and its two paga_quini values, precio_pale and its three paga_pale
                        // values, and finally the user.
                        Agrega_Parametro(cmd, CNL_DB.MyCompania);
                        Agrega_Parametro(cmd, ii_EPago.grupo_pre_pago_9008c);
                        Agrega_Parametro(cmd, ii_EPago.grupo_9008c);
                        Agrega_Parametro(cmd, ii_EPago.statu_9008c);
                        Agrega_Parametro(cmd, ii_EPago.precio_quini_9008c);
                        Agrega_Parametro(cmd, ii_EPago.paga_quini_1p_9008c);
                        Agrega_Parametro(cmd, ii_EPago.paga_quini_2p_9008c);
                        Agrega_Parametro(cmd, ii_EPago.precio_pale_9008c);
                        Agrega_Parametro(cmd, ii_EPago.paga_pale_12_9008c);
                        Agrega_Parametro(cmd, ii_EPago.paga_pale_1N_9008c);
                        Agrega_Parametro(cmd, ii_EPago.paga_pale_1N_2da_9008c);
                        Agrega_Parametro(cmd, ii_usuario);

                        try
                        {
                            // Li_NoReg gets the affected-row count, but the outcome depends only
                            // on whether an exception is thrown.
                            Li_NoReg = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // The rollback is attempted before the message is returned, and
                                // any rollback error is discarded.
                                Tr_SQLTran.Rollback();
                            }
                            catch (Exception Exrb1)
                            {

                            }

                            Lib_BELRELOR Libreria = new Lib_BELRELOR();
                            // A non-empty return here signals failure, while the success path
                            // returns an empty string.
                            Ls_Retorno = Libreria.Borra_Char_Esp(e.Message);

                            return Ls_Retorno;
                        }

                        // Commit runs only if execution did not throw. If commit itself throws,
                        // the catch below rolls back, and execution then reaches the final @01
                        // message.
                        Tr_SQLTran.Commit();

                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            Tr_SQLTran.Rollback();
                        }
                        catch (Exception Exrb1)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {
                Lib_BELRELOR Libreria = new Lib_BELRELOR();
                // This is the outermost catch. It handles a failure in cn.Open or BeginTransaction
                // and returns the cleaned message without any rollback, since no transaction
                // exists yet.
                Ls_Retorno = Libreria.Borra_Char_Esp(e.Message);
                return Ls_Retorno;
            }
           
            // Reached only after the middle catch has attempted its rollback.
            Ls_Retorno = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
            return Ls_Retorno;
        } // Inserta_GruPrecioPago_Domino

        #endregion

        #region "Completar Datos"
        /// <summary>
        /// Returns a brand's description for the current company from reg9227d, trimmed and
        /// lower-cased, while the list methods upper-case. Blank input, a missing brand and any
        /// exception all return an empty string.
        /// </summary>
        public String Lee_Descr_Marca(String ii_marca)
        {

            #region "Parametros"
            if (ii_marca == "")
                return "";
            #endregion

            #region "Variables"
            String Lq_SQL   = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla   = new DataTable(Ls_Version);
            #endregion

            try
            {
                #region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // This is a plain parameterized SELECT rather than a procedure. Its
                    // placeholders are company, then brand.
                    Lq_SQL = " select descr_9227d from reg9227d where compania_9227d=? and marca_9227d=?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_marca);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
                #endregion

                #region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return "";
                #endregion

                // Only the first row is read. A null description becomes an empty string through
                // DBNull.ToString, which matches the not-found result.
                String descri = tabla.Rows[0]["descr_9227d"].ToString().Trim().ToLower();

                return descri;

            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "";
        } // Lee_Descr_Marca

        /// <summary>
        /// Does the same as Lee_Descr_Marca, but for a model code in reg9227e. The description is
        /// trimmed and lower-cased, with an empty string for blank input, a missing model or any
        /// error.
        /// </summary>
        public String Lee_Descr_Modelo(String ii_modelo)
        {

            #region "Parametros"
            if (ii_modelo == "")
                return "";
            #endregion

            #region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);
            #endregion

            try
            {
                #region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // Placeholders are company, then model.
                    Lq_SQL = " select descr_9227e from reg9227e where compania_9227e=? and modelo_9227e=?";
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_modelo);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
                #endregion

                #region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return "";
                #endregion

                String descri = tabla.Rows[0]["descr_9227e"].ToString().Trim().ToLower();

                return descri;

            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "";
        } // Lee_Descr_Modelo

        /// <summary>
        /// For a model and a plan, returns three strings: cod_en_asg_9227i, fianza_9227h and
        /// descr_9227h, each trimmed and lower-cased. The model's categoria joins reg9227e to
        /// reg9227h, and to the reg9227i row for the given plan. Blank input, no match or any
        /// exception returns null rather than an array, so callers must check for null.
        /// </summary>
        public String[] Lee_Cod_Asg_Plan(
            String  ii_modelo,
            String  ii_Plan)
        {
            // The three empty strings are never returned as they stand. The array is returned only
            // when a row exists, and then all three slots are overwritten.
            String[] Retorno = new String[] {"","",""};

#region "Parametros"
            // If either argument is blank the method returns null, not the array.
            if (ii_modelo == "" || ii_Plan == "")
                return null;
#endregion

#region "Variables"
            String Lq_SQL   = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla   = new DataTable(Ls_Version);
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // The plan's ? sits in the second join condition, before the WHERE clause, so
                    // it is bound first. The bind order is plan, company, model, following the
                    // textual order of the ? marks.
                    Lq_SQL =
                            " select cod_en_asg_9227i,fianza_9227h,descr_9227h" +
                            " from reg9227e " +
                            "   inner join reg9227h on  " + 
                            " compania_9227e = compania_9227h and  " +
                            " categoria_9227e = categoria_9227h  " +
                            "   inner join reg9227i on  " +
                            " compania_9227i = compania_9227e and  " +
                            " categoria_9227i = categoria_9227e and  " +
                            " plan_9227i = ?  " +
                            " where compania_9227e = ? and  " +
                            " modelo_9227e = ?";

                        OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    Agrega_Parametro(cmd, ii_Plan);
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, ii_modelo);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                // No joined row, for example a model whose category has no reg9227i entry for this
                // plan, returns null.
                if (Li_NoReg <= 0)
                    return null;
#endregion
                // Only the first joined row is used; any other matching rows are ignored.
                Retorno[0]     = tabla.Rows[0]["cod_en_asg_9227i"].ToString().Trim().ToLower();
                Retorno[1]     = tabla.Rows[0]["fianza_9227h"].ToString().Trim().ToLower();
                Retorno[2]     = tabla.Rows[0]["descr_9227h"].ToString().Trim().ToLower();
                return Retorno;

            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return null;
        } // Lee_Cod_Asg_Plan
        #endregion

        #region "Productos"

        /// <summary>
        /// Data is aseguradora|plan and is split outside the try, as in Lee_Modelos_Local. The
        /// query lists active products and their active descriptions for the plan. The EXISTS
        /// clause does not refer to the outer row, so it returns either everything or nothing. If
        /// reg9227g has no row pairing the insurer with that plan, no products come back and the
        /// LAS8 no-rows message is returned.
        /// </summary>
        public String Lee_Productos(
            ty_EEntrada ii_EEntrada)
        {
            String[] a = ii_EEntrada.Data.Split('|');
            String Ls_Aseguradora = a[0].ToString().Trim();
            String Ls_Plan = a[1].ToString().Trim();

            // Both checks run before any connection opens, and the insurer is checked first. These
            // messages use ii_EEntrada.Tipo as the tag.
            if (Ls_Aseguradora == "")
                return "@01#" + ii_EEntrada.Tipo + "# La Aseguradora No Puede Estar En Blanco %";

            if (Ls_Plan == "")
                return "@01#" + ii_EEntrada.Tipo + "# El Plan No Puede Estar En Blanco %";


#region "Variables"
            String Lq_SQL = "";
            String Ls_Datos = "";

            String Ls_Version = Lee_DTName("DT01");
            DataTable tabla = new DataTable(Ls_Version);

            String Lq_Datos = "";
            String Ls_NomCampo = "";
#endregion

            try
            {
#region "Variables Base de Datos MasterSystem"
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    // The status filters require 'A' on both the reg9227k row and the joined
                    // reg9227j row. The join keys are company and product.
                    Lq_SQL =
                        " SELECT producto_9727k,descr_9227j,plan_9727k,tarifa_9727k " +
                        " FROM REG9227k " +
                        " inner join REG9227j " +
                        " on compania_9727k = compania_9727j and " +
                        " producto_9727k = producto_9727j " +
                        " where compania_9727k = ? and " +
                        " statu_9727k = 'A' and " +
                        " statu_9727j = 'A' and " +
                        " plan_9727k=? and " +
                        " exists(select * from reg9227g where " +
                        " compania_9227g = ? and " +
                        " aseguradora_9227g = ? and plan_9227g=?)";
                        
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.CommandText = Lq_SQL;
                    // Five parameters are bound in the textual order of the ? marks. Company and
                    // plan come first for the outer filter. Company, insurer and plan follow for
                    // the EXISTS subquery. Company and plan are therefore bound twice.
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Plan);
                    Agrega_Parametro(cmd, CNL_DB.MyCompania);
                    Agrega_Parametro(cmd, Ls_Aseguradora);
                    Agrega_Parametro(cmd, Ls_Plan);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(tabla); // Con espacios en Blanco "  "
                }
#endregion

#region Valida No. de Consecutivo
                long Li_NoReg = tabla.Rows.Count;
                if (Li_NoReg <= 0)
                    return "@01#LAS8#No Existen Productos Registrados o Activos en la Aseguradora " + Ls_Aseguradora + " con el plan " + Ls_Plan + " %";
#endregion

                int i = 4;
                String[] Lq_Row = new String[i];

                Boolean Lb_Primera = true;
                Lb_Primera = true;

                for (int ik = 0; ik < Li_NoReg; ik++)
                {
                    Lq_Row = new String[i];
                    // Records are producto|descr|plan|tarifa. For example, (P1,VIDA,B,300) and
                    // (P2,AUTO,B,450) give P1|VIDA|B|300$P2|AUTO|B|450.
                    Lq_Row[0] = tabla.Rows[ik]["producto_9727k"].ToString().ToUpper().Trim();
                    Lq_Row[1] = tabla.Rows[ik]["descr_9227j"].ToString().ToUpper().Trim();
                    Lq_Row[2] = tabla.Rows[ik]["plan_9727k"].ToString().ToUpper().Trim();
                    Lq_Row[3] = tabla.Rows[ik]["tarifa_9727k"].ToString().ToUpper().Trim();                    

                    Ls_NomCampo = "";
                    for (int ii = 0; ii < i; ii++)
                    {
                        Ls_Datos = "|";
                        if (ii == 0)
                        {
                            Ls_Datos = "$";
                        }
                        if (Lb_Primera)
                        {
                            Lb_Primera = false;
                            Ls_Datos = "";
                        }
                        Ls_NomCampo = Ls_NomCampo + Ls_Datos + Lq_Row[ii];
                    } // fin for ii
                    Lq_Datos = Lq_Datos + Ls_NomCampo;
                }   // Fin FOR

                // The success envelope uses the fixed tag LAS8, while the blank-input messages
                // above use ii_EEntrada.Tipo.
                Lq_Datos = "@00#LAS8#" + Lq_Datos + "%";

                return Lq_Datos;
            }
            catch (Exception ex)
            {
                int jk = 0;
            }

            return "@01#LAS8#Tiene Problema Al Leer Los Productos de Esta Aseguradora%";
        } // Lee_Productos
        #endregion

        #region "Inserta_9227h"
        public string Inserta_9227h(
                ty_9227h ii_E9227h,
                string  ii_usuario,
                string  ii_mode)
        {
            Boolean Lb_Retorno = false;
            String Ls_Retorno = "";
            long Li_NoReg = 0;
            String Lq_SQL = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();

                    OleDbTransaction Tr_SQLTran;
                    // The command is enlisted on the next lines, as OLE DB requires while a
                    // transaction is open.
                    Tr_SQLTran = cn.BeginTransaction();
                    OleDbCommand cmd = cn.CreateCommand();
                    cmd.Transaction = Tr_SQLTran;
                    try
                    {
                        // Parameters are added in the same branch that sets the SQL, so each
                        // branch keeps its own placeholder order. Any other mode leaves the SQL
                        // empty and binds nothing; execution then fails into the rollback path,
                        // which returns the cleaned error text.
                        if (ii_mode == "a")
                        {
                            // The insert has no column list, so the values must follow the table's
                            // column order. That order is company, categoria, descr, fianza and
                            // statu, then user with GETDATE(), then user with GETDATE() again. The
                            // user is therefore bound twice.
                            Lq_SQL =
                                    "insert into reg9227h values" +
                                    " (?" +
                                    ",?" +
                                    ",?" +
                                    ",?" +
                                    ",?" +
                                    ",?,GETDATE()" +
                                    ",?,GETDATE())";
                            Agrega_Parametro(cmd, CNL_DB.MyCompania);
                            Agrega_Parametro(cmd, ii_E9227h.Categoria_9227h);
                            Agrega_Parametro(cmd, ii_E9227h.descr_9227h);
                            Agrega_Parametro(cmd, ii_E9227h.fianza_9227h);
                            Agrega_Parametro(cmd, ii_E9227h.statu_9227h);
                            Agrega_Parametro(cmd, ii_usuario);
                            Agrega_Parametro(cmd, ii_usuario);
                        }
                        else if (ii_mode == "m")
                        {
                            // The update binds the changed values first and the key last, company
                            // then categoria, to match the order of the ? marks. The creation
                            // columns keep their values.
                            Lq_SQL =
                                "Update reg9227h " +
                                " SET " +
                                " descr_9227h = ?, " +
                                " fianza_9227h = ?, " +
                                " statu_9227h = ?, " +
                                " modifi_por_9227h = ?, " +
                                " fecha_mod_9227h = GETDATE() " +
                                " WHERE compania_9227h = ? and " +
                                " categoria_9227h = ?";
                            Agrega_Parametro(cmd, ii_E9227h.descr_9227h);
                            Agrega_Parametro(cmd, ii_E9227h.fianza_9227h);
                            Agrega_Parametro(cmd, ii_E9227h.statu_9227h);
                            Agrega_Parametro(cmd, ii_usuario);
                            Agrega_Parametro(cmd, CNL_DB.MyCompania);
                            Agrega_Parametro(cmd, ii_E9227h.Categoria_9227h);
                        }

                        Li_NoReg = 0;
                        Lb_Retorno = false;

                        // CommandText is set after the parameters are added. OLE DB only needs
                        // both in place by the time the command executes.
                        cmd.CommandText = Lq_SQL;

                        try
                        {
                            // The affected-row count is not checked, so an update that matches no
                            // categoria still commits and returns an empty string.
                            Li_NoReg = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                Tr_SQLTran.Rollback();
                            }
                            catch (Exception Exrb1)
                            {

                            }

                            Lib_BELRELOR Libreria = new Lib_BELRELOR();
                            // The rollback has already been attempted; the cleaned exception text
                            // is returned as the failure message.
                            Ls_Retorno = Libreria.Borra_Char_Esp(e.Message);

                            return Ls_Retorno;
                        }

                        // A commit failure goes to the catch below, which rolls back and leads to
                        // the final @01 message.
                        Tr_SQLTran.Commit();

                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            Tr_SQLTran.Rollback();
                        }
                        catch (Exception Exrb1)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {
                Lib_BELRELOR Libreria = new Lib_BELRELOR();
                // This is the outermost catch. It handles failures while opening the connection or
                // starting the transaction, before any SQL runs.
                Ls_Retorno = Libreria.Borra_Char_Esp(e.Message);
                return Ls_Retorno;
            }

            // Reached only after the middle catch has handled a failure in a step other than
            // execution, such as commit.
            Ls_Retorno = "@01#MSG#No Actualizo la secuencia%";
            return Ls_Retorno;
        } // Inserta_9227h
        #endregion
    } // CNL_DB
}
