/*
 * Declares plain data-carrier classes with public fields and no methods, constructors or
 * behaviour, so every rule about their values lives in the code that fills and reads them. Each
 * string field starts as an empty string and each date field starts at a fixed placeholder date,
 * so a freshly built instance has no null members. Most limit classes repeat one shape: a lottery
 * code, one to six number slots, a start and end date, and one or two decimal caps, with every
 * field suffix echoing its class name. Instances share no state and need no call order.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace  TELVADEX 
{  

    // **********************************
    //      ESTRUCTURAS y TABLAS
    // **********************************


    // ==============================================
    //   TABLA DE PERMISOS PARA JUGADAS DUPLICADA
    // ==============================================
    public class ty_E9028b
    { 
        /// <summary>
        /// Both number slots default to -1 rather than the 0 used by the 9000-series classes, so
        /// here a slot that was never assigned can be told apart from a slot that holds zero.
        /// </summary>
        public string grupo_c_numero_9028b = "" ;
        public string loteria_9028b = "" ;
        public int    num_01_9028b = -1 ;
        public int    num_02_9028b = -1 ;

        /// <summary>
        /// Unlike most date fields in this document, these window bounds are strings, so ordering
        /// them depends on their text layout: ordinal comparison works character by character and
        /// puts "9" after "10", so only fixed-width, largest-unit-first text sorts in date order.
        /// </summary>
        public string fecha_ini_9028b = "" ;
        public string fecha_fin_9028b = "" ;

        /// <summary>
        /// This cap is a double while the 9000-series caps are decimal; a double cannot hold most
        /// decimal fractions exactly (0.1 + 0.2 gives 0.30000000000000004), so comparing it with a
        /// decimal total needs an explicit conversion and can differ in the last digits.
        /// </summary>
        public double valor_max_9028b = 0 ;
    }

    // ==============================================
    //   TABLA DE PERMISOS PARA JUGADAS TERMINAL/CHIFRE
    // ==============================================
    public class ty_E9028c
    { 
        /// <summary>
        /// Mirrors ty_E9028b field for field, with string dates and a double cap, but holds three
        /// number slots instead of two; num_03_9028c also starts at -1.
        /// </summary>
        public string grupo_c_numero_9028c = "" ;
        public string loteria_9028c = "" ;
        public int    num_01_9028c = -1 ;
        public int    num_02_9028c = -1 ;
        public int    num_03_9028c = -1 ;

        public string fecha_ini_9028c = "" ;
        public string fecha_fin_9028c = "" ;


        public double valor_max_9028c = 0 ;
    }


    /// <summary>
    /// Holds three number values, a quantity and an amount, all as decimal, so values taken from
    /// here must be converted before they are compared with the int number slots of the limit
    /// classes.
    /// </summary>
    public class E_Lista_Jugadas
    {
       /// <summary>
       /// Every member starts at zero, so an instance that only had N01 assigned still reports 0 in
       /// N02 and N03, which cannot be told apart from an explicit zero.
       /// </summary>
       public decimal  N01 = 0;
       public decimal  N02 = 0;
       public decimal  N03 = 0;
       public decimal  Cant = 0;
       public decimal  valor = 0;
    }


    // **************************************
    //   TABLA DE CLIENTES
    // **************************************
    public class E_reg9201
    { 
        /// <summary>
        /// Every text column starts as an empty string, so code reading a record that was never
        /// filled sees empty text rather than null; a length or emptiness test, not a null test,
        /// finds missing values.
        /// </summary>
        public string compania_9201     = "" ;
        public string cliente_9201      = "" ;
        public string nombre_9201       = "" ;
        public string direccion_9201    = "" ;
        public string telefono_9201     = "" ;
        public string celular_9201      = "" ;
        public string email_9201        = "" ;
        public string pais_9201         = "" ;
        public string grupo_9201        = "" ;

        /// <summary>
        /// Date fields start at a fixed placeholder instead of default(DateTime); default(DateTime)
        /// is year 1, which lies below the lower bound of the SQL Server datetime type, while this
        /// placeholder lies inside it.
        /// </summary>
        public DateTime fecha_ing_9201  = new DateTime(1900, 1, 1, 0, 0, 0);
        public DateTime fecha_nac_9201  = new DateTime(1900, 1, 1, 0, 0, 0);

        public string tipo_doc_9201     = "" ;
        public string cedula_9201       = "" ;
        public string statu_9201        = "" ;
        public string rifero_9201       = "" ;
        public string sexo_9201         = "" ;
        public string esta_civil_9201   = "" ;

        /// <summary>
        /// Held as decimal, so a value such as 12.5 stays exact: 100 * 12.5 / 100 gives exactly
        /// 12.5, unlike the double cap in ty_E9028b.
        /// </summary>
        public decimal porce_venta_9201 = 0 ;

        public string observacion1_9201 = "" ;
        public string observacion2_9201 = "" ;
        public string observacion3_9201 = "" ;
        public string observacion4_9201 = "" ;


        public string exclusion_9201   = "" ;

        /// <summary>
        /// exclu_fini_9201 and exclu_ffin_9201 share the same placeholder default, so on an
        /// untouched record both bounds are equal and span no time at all.
        /// </summary>
        public DateTime exclu_fini_9201 = new DateTime(1900, 1, 1, 0, 0, 0);
        public DateTime exclu_ffin_9201 = new DateTime(1900, 1, 1, 0, 0, 0);

        public string banco_9201       = "" ;
        public string num_cuenta_9201  = "" ;
        public string password_9201    = "" ;

        /// <summary>
        /// Two separate decimal balances; nothing here computes one from the other, so keeping them
        /// consistent is left to whatever code assigns them.
        /// </summary>
        public decimal bal_ante_corte_9201 = 0 ;
        public decimal balance_9201        = 0;

        public string creado_por_9201  = "" ;
        /// <summary>
        /// The creation and modification stamps start at a different fixed date from the other date
        /// fields above, so a test for an untouched value must compare each field with its own
        /// placeholder; checking fecha_cre_9201 against the placeholder used by fecha_ing_9201
        /// never matches.
        /// </summary>
        public DateTime fecha_cre_9201 = new DateTime(1990, 01, 01) ;

        public string modifi_por_9201  = "" ;
        public DateTime fecha_mod_9201 = new DateTime(1990, 01, 01);

        /// <summary>
        /// descr_2012a and descr_9208 carry suffixes from other tables rather than 9201, so they
        /// hold text copied in by the caller; nothing in this class keeps them in step with any
        /// code field of the record.
        /// </summary>
        public string descr_2012a = "" ;
        public string descr_9208 = "" ;
    }


   
    // ******************************
    //   TABLA DE PUNTOS DE VENTA
    // ******************************
    public class E_reg9001d
    {
        /// <summary>
        /// Contact and identity fields are all text, so phone numbers and codes keep leading zeros
        /// and formatting exactly as assigned; "0123" would become 123 in a numeric field.
        /// </summary>
        public string compania_9001d = "" ;
        public string responsable_9001d = "";
        public string nombre_9001d = "" ;
        public string apodo_9001d  = "" ;
        public string direccion_9001d = "";
        public string telefono_9001d = "" ;
        public string celular_9001d  = "" ;
        public string whatsapp_9001d = "" ;
        public string telegram_9001d = "" ;
        public string email_9001d = "" ;
        public string pais_9001d  = "" ;
        /// <summary>
        /// The location chain from provincia_9001d down to sub_barrio_9001d is stored as separate
        /// text codes; nothing here checks that a municipio code belongs to the given provincia or
        /// that lower levels match higher ones.
        /// </summary>
        public string provincia_9001d      = "" ;
        public string municipio_9001d      = "" ;
        public string distrito_mun_9001d   = "" ;
        public string seccion_9001d        = "" ;
        public string paraje_9001d         = "" ;
        public string sub_barrio_9001d     = "" ;
        public string cedula_9001d = "" ;
        public string sexo_9001d   = "" ;
        public string esta_civil_9001d = "" ;
        public string tipo_9001d       = "" ;
        public string categoria_9001d  = "" ;
        public string clasifica_9001d  = "" ;
        public string grupo_9001d      = "" ;
        public string zona_9001d       = "" ;
        public string responsable_p_9001d  = "" ;
        public string statu_9001d      = "" ;
        public string cuadra_caja_9001d    = "" ;
        public string aprueba_gasto_9001d  = "" ;
        public DateTime fecha_ing_9001d    = new DateTime(1900, 1, 1, 0, 0, 0);
        public DateTime fecha_nac_9001d    = new DateTime(1900, 1, 1, 0, 0, 0);
        public decimal porce_venta_9001d   = 0;
 
        /// <summary>
        /// min_efectivo_9001d and max_efectivo_9001d are independent decimals with no ordering
        /// enforced between them; both start at zero, so an untouched record describes a range
        /// whose lower and upper bounds are both 0.
        /// </summary>
        public decimal min_efectivo_9001d  = 0;
        public decimal max_efectivo_9001d  = 0;
        public decimal min_faltante_p_9001d = 0;
         
        /// <summary>
        /// Whole-day counts are int, like max_gastos_sin_apro_9001d below, while money and
        /// coordinate fields are decimal; fractional days cannot be held here.
        /// </summary>
        public int dia_sin_cuadra_9001d = 0;

        /// <summary>
        /// corte_ante_9001d starts at the placeholder date while bal_ante_corte_9001d starts at
        /// zero; the two are assigned independently and nothing ties one to the other.
        /// </summary>
        public DateTime corte_ante_9001d   = new DateTime(1900, 1, 1) ;
        public decimal bal_ante_corte_9001d = 0 ;

        public string banco_9001d = "" ;
        public string num_cuenta_9001d = "" ;

        /// <summary>
        /// Coordinates are decimal, which keeps up to 28 significant digits, so a value such as
        /// 12.3456 is stored exactly, whereas a double would hold the nearest binary fraction.
        /// </summary>
        public decimal latitud_9001d  = 0;
        public decimal longitud_9001d = 0;
        public decimal altitud_9001d  = 0;
        /// <summary>
        /// poligono_9001d is plain text with no parsing in this class, so its format is whatever
        /// the assigning code writes.
        /// </summary>
        public string poligono_9001d  = "" ;

        public string comentario_1_9001d  = "" ;
        public string comentario_2_9001d  = "" ;
        public string comentario_3_9001d  = "" ;
        public string comentario_4_9001d  = "" ;

        public int max_gastos_sin_apro_9001d = 0 ;

        /// <summary>
        /// BalAct is the only member of this class without the _9001d suffix; it is a decimal
        /// starting at zero and is separate from bal_ante_corte_9001d.
        /// </summary>
        public decimal BalAct  = 0;
    }



    // ******************************
    //    TABLA DE MUNICIPIOS
    // ******************************
    public class EMunicipio
    {
        /// <summary>
        /// Each geographic level carries its own key, the key of the level above and that level's
        /// description: here provincia_2012c with descr_2012b, in ty_E2012d municipio_2012d with
        /// descr_2012c, and in ty_E2012e distrito_mun_2012e with descr_2012d.
        /// </summary>
        public string municipio_2012c    = "";
        public string descr_2012c        = "";
        public string provincia_2012c    = "";
        public string statu_2012c        = "";
        /// <summary>
        /// meta_2012c is an int while the coordinates are decimal; all start at zero, so a record
        /// with latitude and longitude of 0 cannot be told apart from one whose coordinates were
        /// never assigned.
        /// </summary>
        public int meta_2012c            = 0;
        public decimal latitud_2012c     = 0;
        public decimal longitud_2012c    = 0;
        public decimal altitud_2012c     = 0;
        public string poligono_2012c     = "";
        public string descr_2012b        = "";
    }


    // ******************************
    //   TABLA DE DISTRITOS MUNI
    // ******************************
    public class ty_E2012d
    {
        /// <summary>
        /// Same layout as EMunicipio one level down; the field order differs from ty_E2012e, which
        /// places statu_2012e after the coordinates, so any copy between them must go by name, not
        /// by position.
        /// </summary>
        public string distrito_mun_2012d = "" ;
        public string descr_2012d = "" ;
        public string municipio_2012d = "" ;
        public string statu_2012d = "" ;
        public int meta_2012d = 0 ;
        public decimal latitud_2012d = 0 ;
        public decimal longitud_2012d = 0 ;
        public decimal altitud_2012d = 0 ;
        public string poligono_2012d = "" ;
        public string descr_2012c = "" ;
    }
  
    // ******************************
    //   TABLA DE SECCIONES
    // ******************************
    public class ty_E2012e
    { 
        public string seccion_2012e = ""  ;
        public string descr_2012e  = "" ;
        public string distrito_mun_2012e = ""  ;
        public int meta_2012e = 0 ;
        public decimal latitud_2012e  = 0 ;
        public decimal longitud_2012e = 0 ;
        public decimal altitud_2012e  = 0 ;
        public string statu_2012e  = "" ;

        public string poligono_2012e = "" ; 
        public string descr_2012d =  "" ;
    }

    /// <summary>
    /// A three-field code table of key, description and status, all text starting empty; ty_E2004
    /// repeats the same shape for zona_2004.
    /// </summary>
    public class ty_E2003 
    { 
        public string ruta_2003   = "" ;
        public string descr_2003  = "";
        public string statu_2003  = "" ;
    }

    public class ty_E2004
    {
        public string zona_2004  = "" ;
        public string descr_2004 = "" ;
        public string statu_2004 = "" ;
    }


    // TABLA HORAS ENTRADA Y SALIDA

    public class ty_EHoraEntSal
    {

        /// <summary>
        /// Both members are full DateTime values starting at midnight on the placeholder date;
        /// comparing Hora_Entrada with Hora_Salida compares the date part too, so two times on
        /// different dates order by date first.
        /// </summary>
        public DateTime Hora_Entrada = new DateTime(1900, 1, 1,0,0,0) ;
        public DateTime Hora_Salida = new DateTime(1900, 1, 1, 0, 0, 0);

    }


    // TABLA DE ESTACIONES LOGUEADAS
    public class ty_ELogueadas
    {

        /// <summary>
        /// All three members are text, hora included, so times held here sort as strings: ordinal
        /// comparison puts "9:05" after "10:00".
        /// </summary>
        public string estacion = "";
        public string hora = "";
        public string telefono = "";


    }




     
    // ******************************
    //   TABLA DE ALMACENES
    // ******************************
    public class ty_E3005
    {
        /// <summary>
        /// Four text fields; localizacion_3005 is free text with no structure of its own, unlike
        /// the decimal coordinates in E_reg9001d.
        /// </summary>
        public string almacen_3005 = "" ;
        public string descr_3005 = "" ;
        public string comentario_3005 = "" ;
        public string localizacion_3005 = "";
    }
    
    // *********************************
    //   TABLA DE PASARELAS O PARAMES
    // *********************************
    public class ty_E0023
    {
        /// <summary>
        /// A key and a status, both text starting empty.
        /// </summary>
        public string pasarela_0023 = "" ;
        public string statu_0023 = "" ;
    }
    
     
    // **********************************
    //   TABLA DE CONFIGURACION GENERAL
    // **********************************
    public class ty_E00NL
    {
        /// <summary>
        /// Holds general settings as one record: five descr text slots, identity and contact text,
        /// a date window, day counts, rates, paths, date-format text and database text.
        /// </summary>
        public string descr_a_00NL = "" ;
        public string descr_b_00NL = "" ;
        public string descr_c_00NL = "" ;
        public string descr_d_00NL = ""  ;
        public string descr_e_00NL = "" ;
        public string rnc_00NL = "" ;
        public string direccion_00NL = "" ;
        public string ciudad_00NL = "" ;
        public string telefono_00NL = "" ;
        /// <summary>
        /// fecha_ini_00NL and fecha_fin_00NL start at the same placeholder, so until assigned they
        /// describe a window of zero length.
        /// </summary>
        public DateTime fecha_ini_00NL = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_00NL = new DateTime(1900, 1, 1);
        public string alm_fijo_00NL = "" ;
        /// <summary>
        /// The three day counts are int starting at zero, so a calculation such as
        /// someDate.AddDays(dia_vence_cxc_00NL) returns someDate unchanged until a count is set.
        /// </summary>
        public int dia_vence_art_00NL   = 0 ;
        public int dia_vence_cxc_00NL   = 0 ;
        public int dia_vence_cxp_00NL   = 0 ;
        /// <summary>
        /// Both rates are decimal and start at 0, so any amount computed as balance times rate is 0
        /// until assigned: 1000 * 0 gives 0.
        /// </summary>
        public decimal interes_uso_alm_00NL = 0 ;
        public decimal interes_banco_00NL   = 0 ;
        public string Path_00NL         = "" ;
        public string Path_archivo_00NL = "" ;
        /// <summary>
        /// Date format, separator and display settings are held as text; nothing here validates
        /// them, so a bad pattern only surfaces when some caller uses it to format or parse a
        /// DateTime.
        /// </summary>
        public string fecha_format_def_00NL = "" ;
        public string fecha_sepa_def_00NL   = "" ;
        public string fecha_pantalla_00NL   = "";
        public string fecha_graba_00NL      = "" ;
        /// <summary>
        /// Driver and database name are plain text settings; this class opens no connection itself.
        /// </summary>
        public string database_driver_00NL  = "" ;
        public string database_nombre_00NL  = "" ;
    }

    
    // ******************************
    //   TABLA DE ESTACIONES LOG
    // ******************************
    public class ty_E0201a
    {
        /// <summary>
        /// Pairs a station key with one DateTime; the placeholder default sorts before every later
        /// date, so untouched records come first in an ascending order by ufecha_0201a.
        /// </summary>
        public string estacion_0201a = "" ;
        public DateTime ufecha_0201a = new DateTime(1900, 1, 1) ;
    }
     
    

    // ******************************
    //   TABLA DE USUARIOS LOG 
    // ******************************
    public class ty_E0202a
    {
        /// <summary>
        /// Same shape as ty_E0201a plus usuario_0202a; nothing here makes the usuario and estacion
        /// pair unique, so a list of these can hold duplicates.
        /// </summary>
        public string usuario_0202a = "" ;
        public string estacion_0202a = "" ;
        public DateTime ufecha_0202a = new DateTime(1900, 1, 1) ;
    }
 


    // **********************************
    //   TABLA DE PERMISOS 2 CIFRAS P2
    // **********************************
    public class ty_E9000b 
    { 
        /// <summary>
        /// From here the limit classes use DateTime bounds and decimal caps, unlike the string
        /// dates and double cap of ty_E9028b, keep two caps side by side, and default their number
        /// slots to 0 rather than -1.
        /// </summary>
        public string grupo_c_numero_9000b = "" ;
        public string loteria_9000b = "" ;
        public int num_01_9000b = 0 ;
        public int num_02_9000b = 0 ;
        public DateTime fecha_ini_9000b = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000b = new DateTime(1900, 1, 1) ;
        /// <summary>
        /// gvalor_max_9000b and lvalor_max_9000b both start at zero; this class fixes neither which
        /// cap applies when both are set nor how a zero cap is read.
        /// </summary>
        public decimal gvalor_max_9000b = 0 ;
        public decimal lvalor_max_9000b = 0 ;
    }


    // *************************************
    //   TABLA DE PERMISOS 4 CIFRAS SUPER PALE
    // *************************************
    public class ty_E9000n
    { 
        /// <summary>
        /// The number is a single text field instead of int slots, so leading zeros survive: "0705"
        /// stays four characters, while an int would hold 705.
        /// </summary>
        public string loteria_9000n = "" ;
        public string gnum_01_9000n = "";
        public DateTime fecha_ini_9000n = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000n = new DateTime(1900, 1, 1) ;
        public decimal gcant_max_quini_9000n = 0 ;
        public decimal lcant_max_quini_9000n = 0 ;
    }


    // **********************************
    //   TABLA DE PERMISOS 2 CIFRAS P3
    // **********************************
    public class ty_E9000o 
    { 
        /// <summary>
        /// Two text number groups, compared as strings, so "5" and "05" are different values here.
        /// </summary>
        public string loteria_9000o = "" ;
        public string gnum_01_9000o = "" ;
        public string gnum_02_9000o = "" ;
        public DateTime fecha_ini_9000o = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000o = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000o = 0 ;
        public decimal lvalor_max_9000o = 0 ;
    }

   


    // ********************************
    //   TABLA DE QUINIELAS ELECTRONICAS
    // ********************************
    public class ty_E9000a
    { 
        /// <summary>
        /// The number here is an int, so 05 and 5 are the same value, unlike the text numbers in
        /// ty_E9000n; the caps are named cant rather than valor but are decimal as well.
        /// </summary>
        public string grupo_c_numero_9000a = "" ;
        public string loteria_9000a = "" ;
        public int num_01_9000a = 0 ;
        public DateTime fecha_ini_9000a = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000a = new DateTime(1900, 1, 1) ;
        public decimal gcant_max_quini_9000a = 0 ;
        public decimal lcant_max_quini_9000a = 0 ;
    }



    // *********************************
    //   TABLA DE PERMISOS 2 CIFRAS 
    // *********************************
    public class ty_E9000c
    { 
        /// <summary>
        /// Three int slots plus the paired caps; each slot defaults to 0, so a record that only
        /// filled num_01_9000c still carries zeros in the other two.
        /// </summary>
        public string grupo_c_numero_9000c = "" ;
        public string loteria_9000c = "" ;
        public int num_01_9000c = 0 ;
        public int num_02_9000c = 0 ;
        public int num_03_9000c = 0 ;
        public DateTime fecha_ini_9000c = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000c = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000c = 0 ;
        public decimal lvalor_max_9000c = 0 ;
    }










    // ************************
    //   TABLA DE PROVEEDORES
    // ************************
    public class ty_9224b
    {
        /// <summary>
        /// Two text keys; nothing here limits a station to one provider, so several instances may
        /// share the same estacion_9224b.
        /// </summary>
        public string estacion_9224b = "" ;
        public string prov_servicio_9224b = "" ;
    }


   

    // ******************************
    //   TABLA DE SERVICIOS
    // ******************************
    public class ty_EServicio
    {
        /// <summary>
        /// formato_9224p and longitud_9224p sit side by side; longitud_9224p is an int starting at
        /// 0, so an unfilled record reports a length of 0.
        /// </summary>
        public string servicio_9224p = "" ;
        public string descr_9224p = "" ; 
        public string statu_9224p = "" ;
        public string formato_9224p = "" ;
        public int    longitud_9224p = 0 ;
        public string tipo_9224p = "" ;
    }


  



 


    // *****************************
    //   TABLA DE ADVERTENCIAS 4 DIG
    // *****************************
    public class ty_9000p
    { 
        /// <summary>
        /// Three text number groups with the paired caps; ty_9000pe has exactly this shape, so the
        /// two classes differ only in the suffix that names their fields.
        /// </summary>
        public string loteria_9000p = "" ;
        public string gnum_01_9000p = "" ;
        public string gnum_02_9000p = "" ;
        public string gnum_03_9000p = "" ;
        public DateTime fecha_ini_9000p = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000p = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000p = 0 ;
        public decimal lvalor_max_9000p = 0 ;
    }


    // *********************************
    //   TABLA DE PROHIBIDOS 3 CIF DUPLICADA
    // *********************************
    public class ty_E9000pd
    { 
        /// <summary>
        /// Two text number groups with the paired caps, one fewer group than ty_9000p.
        /// </summary>
        public string loteria_9000pd = "" ;
        public string gnum_01_9000pd = "" ;
        public string gnum_02_9000pd = "" ;
        public DateTime fecha_ini_9000pd = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000pd = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000pd = 0 ;
        public decimal lvalor_max_9000pd = 0 ;
    }

 

    // *****************************
    //   TABLA DE ADVERTENCIAS 4 DIG CHIFRERA
    // *****************************
    public class ty_9000pe
    { 
        public string loteria_9000pe = "" ;
        public string gnum_01_9000pe = "";
        public string gnum_02_9000pe = "";
        public string gnum_03_9000pe = "";
        public DateTime fecha_ini_9000pe = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000pe = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000pe = 0 ;
        public decimal lvalor_max_9000pe = 0 ;
    }

    // *********************************
    //   TABLA DE PROHIBIDOS 3 CIF SUPERPALE
    // *********************************
    public class ty_E9000pf
    { 
        /// <summary>
        /// Three text groups; ty_E9000pfb below adds gnum_04_9000pfb, and ty_E9000pg and
        /// ty_E9000pgb follow the same pattern of a base class and a b variant with one more group.
        /// </summary>
        public string loteria_9000pf = "" ;
        public string gnum_01_9000pf = "" ;
        public string gnum_02_9000pf = "" ;
        public string gnum_03_9000pf = "" ;
        public DateTime fecha_ini_9000pf = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000pf = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000pf = 0 ;
        public decimal lvalor_max_9000pf = 0 ;
    }


    // *********************************
    //   TABLA DE PROHIBIDOS 4 CIF DUPLICADA
    // *********************************
    public class ty_E9000pfb
    { 
        public string loteria_9000pfb = "" ;
        public string gnum_01_9000pfb = "" ;
        public string gnum_02_9000pfb = "" ;
        public string gnum_03_9000pfb = "" ;
        public string gnum_04_9000pfb = "" ;
        public DateTime fecha_ini_9000pfb = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000pfb = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000pfb = 0 ;
        public decimal lvalor_max_9000pfb = 0 ;
    }

    // *********************************
    //   TABLA DE PROHIBIDOS 3 CIF SUPERPALE CHIFRERA
    // *********************************
    public class ty_E9000pg
    { 
        public string loteria_9000pg = "" ;
        public string gnum_01_9000pg = "" ;
        public string gnum_02_9000pg = "" ;
        public string gnum_03_9000pg = "" ;
        public DateTime fecha_ini_9000pg = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000pg = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000pg = 0 ;
        public decimal lvalor_max_9000pg = 0 ;
    }


    /// <summary>
    /// Adds gnum_04_9000pgb to the layout of ty_E9000pg; the other fields match it one for one.
    /// </summary>
    public class ty_E9000pgb
    { 
        public string loteria_9000pgb = "" ;
        public string gnum_01_9000pgb = "" ;
        public string gnum_02_9000pgb = "" ;
        public string gnum_03_9000pgb = "" ;
        public string gnum_04_9000pgb = "" ;
        public DateTime fecha_ini_9000pgb = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000pgb = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000pgb = 0 ;
        public decimal lvalor_max_9000pgb = 0 ;
    }


    



    
    /// <summary>
    /// The e-series classes differ only in how many int number slots they hold: two in ed, three in
    /// ee, ef and eg, four in ea, five in eb and six in ec, each with grupo_c_numero, loteria, a
    /// date window and the paired caps.
    /// </summary>
    public class ty_E9000ea
    { 
        public string grupo_c_numero_9000ea = "" ;
        public string loteria_9000ea = "" ;
        public int num_01_9000ea = 0 ;
        public int num_02_9000ea = 0 ;
        public int num_03_9000ea = 0 ;
        public int num_04_9000ea = 0 ;
        public DateTime fecha_ini_9000ea = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000ea = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000ea = 0 ;
        public decimal lvalor_max_9000ea = 0 ;
    }


    public class ty_E9000eb
    { 
        public string grupo_c_numero_9000eb = "" ;
        public string loteria_9000eb = "" ;
        public int num_01_9000eb = 0 ;
        public int num_02_9000eb = 0 ;
        public int num_03_9000eb = 0 ;
        public int num_04_9000eb = 0 ;
        public int num_05_9000eb = 0 ;
        public DateTime fecha_ini_9000eb = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000eb = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000eb = 0 ;
        public decimal lvalor_max_9000eb = 0 ;
    }

    /// <summary>
    /// The widest layout here with six int slots; any slot not assigned stays 0, so a four-number
    /// entry stored here ends with two zeros.
    /// </summary>
    public class ty_E9000ec
    { 
        public string grupo_c_numero_9000ec = "" ;
        public string loteria_9000ec = "" ;
        public int num_01_9000ec = 0 ;
        public int num_02_9000ec = 0 ;
        public int num_03_9000ec = 0 ;
        public int num_04_9000ec = 0 ;
        public int num_05_9000ec = 0 ;
        public int num_06_9000ec = 0 ;
        public DateTime fecha_ini_9000ec = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000ec = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000ec = 0 ;
        public decimal lvalor_max_9000ec = 0 ;
    }


    public class ty_E9000ed
    { 
        public string grupo_c_numero_9000ed = "" ;
        public string loteria_9000ed = "" ;
        public int num_01_9000ed = 0 ;
        public int num_02_9000ed = 0 ;
        public DateTime fecha_ini_9000ed = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000ed = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000ed = 0 ;
        public decimal lvalor_max_9000ed = 0 ;
    }
        
    public class ty_E9000ee
    { 
        public string grupo_c_numero_9000ee = "" ;
        public string loteria_9000ee = "" ;
        public int num_01_9000ee = 0 ;
        public int num_02_9000ee = 0 ;
        public int num_03_9000ee = 0 ;
        public DateTime fecha_ini_9000ee = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000ee = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000ee = 0 ;
        public decimal lvalor_max_9000ee = 0 ;
    }


    public class ty_E9000ef
    { 
        public string grupo_c_numero_9000ef = "" ;
        public string loteria_9000ef = "" ;
        public int num_01_9000ef = 0 ;
        public int num_02_9000ef = 0 ;
        public int num_03_9000ef = 0 ;
        public DateTime fecha_ini_9000ef = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000ef = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000ef = 0 ;
        public decimal lvalor_max_9000ef = 0 ;
    }
    
    public class ty_E9000eg
    { 
        public string grupo_c_numero_9000eg = "" ;
        public string loteria_9000eg = "" ;
        public int num_01_9000eg = 0 ;
        public int num_02_9000eg = 0 ;
        public int num_03_9000eg = 0 ;
        public DateTime fecha_ini_9000eg = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000eg = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000eg = 0 ;
        public decimal lvalor_max_9000eg = 0 ;
    }
    

    /// <summary>
    /// Adds num_04_9000efb to the layout of ty_E9000ef; ty_E9000egb does the same for ty_E9000eg.
    /// </summary>
    public class ty_E9000efb
    { 
        public string grupo_c_numero_9000efb = "" ;
        public string loteria_9000efb = "" ;
        public int num_01_9000efb = 0 ;
        public int num_02_9000efb = 0 ;
        public int num_03_9000efb = 0 ;
        public int num_04_9000efb = 0 ;
        public DateTime fecha_ini_9000efb = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000efb = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000efb = 0 ;
        public decimal lvalor_max_9000efb = 0 ;
    }


    public class ty_E9000egb
    { 
        public string grupo_c_numero_9000egb = "" ;
        public string loteria_9000egb = "" ;
        public int num_01_9000egb = 0 ;
        public int num_02_9000egb = 0 ;
        public int num_03_9000egb = 0 ;
        public int num_04_9000egb = 0 ;
        public DateTime fecha_ini_9000egb = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000egb = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000egb = 0 ;
        public decimal lvalor_max_9000egb = 0 ;
    }
    

    
    /// <summary>
    /// Like ty_E9000a but the number is text, so "7" and "07" are distinct values here, while the
    /// same inputs in num_01_9000a both become 7.
    /// </summary>
    public class ty_E9000f
    { 
        public string grupo_c_numero_9000f = "" ;
        public string loteria_9000f = "" ;
        public string gnum_01_9000f = "";
        public DateTime fecha_ini_9000f = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000f = new DateTime(1900, 1, 1);
        public decimal gcant_max_quini_9000f = 0 ;
        public decimal lcant_max_quini_9000f = 0 ;
    }



    // ******************************
    //   TABLA DE ADVERTENCIAS 4 DIG
    // ******************************
    public class ty_E9000g
    { 
        /// <summary>
        /// Two text number groups keyed by grupo_c_numero_9000g and loteria_9000g, with the paired
        /// decimal caps.
        /// </summary>
        public string grupo_c_numero_9000g = "" ;
        public string loteria_9000g = "" ;
        public string gnum_01_9000g = "";
        public string gnum_02_9000g = "";
        public DateTime fecha_ini_9000g = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000g = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000g = 0 ;
        public decimal lvalor_max_9000g = 0 ;
    }


    

    // *********************************
    //   TABLA DE APUESTAS POR TERMINAL
    // *********************************
    public class ty_E9000h
    { 
        public string grupo_c_numero_9000h = "" ;
        public string loteria_9000h = "" ;
        public string gnum_01_9000h = "";
        public string gnum_02_9000h = "";
        public string gnum_03_9000h = "";
        public DateTime fecha_ini_9000h = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000h = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000h = 0 ;
        public decimal lvalor_max_9000h = 0 ;
    }

    // *********************************
    //   TABLA DE APUESTAS POR TERMINAL  DUPLICADA
    // *********************************
    public class ty_E9000hb
    { 
        /// <summary>
        /// Field for field the same shape as ty_E9000h, three text groups and the paired caps; only
        /// the suffix differs.
        /// </summary>
        public string grupo_c_numero_9000hb = "" ;
        public string loteria_9000hb = "" ;
        public string gnum_01_9000hb = "";
        public string gnum_02_9000hb = "";
        public string gnum_03_9000hb = "";
        public DateTime fecha_ini_9000hb = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000hb = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000hb = 0 ;
        public decimal lvalor_max_9000hb = 0 ;
    }

    


    // *********************************
    //   TABLA DE APUESTAS POR CHIFRE
    // *********************************
    public class ty_E9000hc
    { 
        /// <summary>
        /// Two text groups; ty_E9000hd and ty_E9000he hold three, and their b variants ty_E9000hdb
        /// and ty_E9000heb hold four.
        /// </summary>
        public string grupo_c_numero_9000hc = "" ;
        public string loteria_9000hc = "" ;
        public string gnum_01_9000hc = "";
        public string gnum_02_9000hc = "";
        public DateTime fecha_ini_9000hc = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000hc = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000hc = 0;
        public decimal lvalor_max_9000hc = 0 ;
    }


    // *********************************
    //   TABLA DE APUESTAS POR CHIFRE CORRIDO
    // *********************************
    public class ty_E9000hd
    { 
        public string grupo_c_numero_9000hd = "" ;
        public string loteria_9000hd = "" ;
        public string gnum_01_9000hd = "";
        public string gnum_02_9000hd = "";
        public string gnum_03_9000hd = "";
        public DateTime fecha_ini_9000hd = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000hd = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000hd = 0 ;
        public decimal lvalor_max_9000hd = 0 ;
    }


    // *********************************
    //   TABLA DE APUESTAS POR CHIFRE CORRIDO SUPER PLETA
    // *********************************
    public class ty_E9000he
    { 
        public string grupo_c_numero_9000he = "" ;
        public string loteria_9000he = "" ;
        public string gnum_01_9000he = "";
        public string gnum_02_9000he = "";
        public string gnum_03_9000he = "";
        public DateTime fecha_ini_9000he = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000he = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000he = 0 ;
        public decimal lvalor_max_9000he = 0 ;
    }


    // *********************************
    //   TABLA DE APUESTAS POR CHIFRE CORRIDO DUPLICADA
    // *********************************
    public class ty_E9000hdb
    { 
        /// <summary>
        /// Adds gnum_04_9000hdb to the layout of ty_E9000hd; ty_E9000heb does the same for
        /// ty_E9000he.
        /// </summary>
        public string grupo_c_numero_9000hdb = "" ;
        public string loteria_9000hdb = "" ;
        public string gnum_01_9000hdb = "";
        public string gnum_02_9000hdb = "";
        public string gnum_03_9000hdb = "";
        public string gnum_04_9000hdb = "";
        public DateTime fecha_ini_9000hdb = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000hdb = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000hdb = 0 ;
        public decimal lvalor_max_9000hdb = 0 ;
    }


    // *********************************
    //   TABLA DE APUESTAS POR CHIFRE CORRIDO SUPER PLETA
    // *********************************
    public class ty_E9000heb
    { 
        public string grupo_c_numero_9000heb = "" ;
        public string loteria_9000heb = "" ;
        public string gnum_01_9000heb = "";
        public string gnum_02_9000heb = "";
        public string gnum_03_9000heb = "";
        public string gnum_04_9000heb = "";
        public DateTime fecha_ini_9000heb = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000heb = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000heb = 0 ;
        public decimal lvalor_max_9000heb = 0 ;
    }



    
    /// <summary>
    /// ty_E9000ka and ty_E9000la share one layout of three int slots; ty_E9000kab and ty_E9000lab
    /// each add a fourth slot.
    /// </summary>
    public class ty_E9000ka
    { 
        public string grupo_c_numero_9000ka = "" ;
        public string loteria_9000ka = "" ;
        public int num_01_9000ka = 0 ;
        public int num_02_9000ka = 0 ;
        public int num_03_9000ka = 0 ;
        public DateTime fecha_ini_9000ka = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000ka = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000ka = 0 ;
        public decimal lvalor_max_9000ka = 0 ;
    }
        
    public class ty_E9000la
    { 
        public string grupo_c_numero_9000la = "" ;
        public string loteria_9000la = "" ;
        public int num_01_9000la = 0 ;
        public int num_02_9000la = 0 ;
        public int num_03_9000la = 0 ;
        public DateTime fecha_ini_9000la = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000la = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000la = 0 ;
        public decimal lvalor_max_9000la = 0 ;
    }



    
    public class ty_E9000kab
    { 
        public string grupo_c_numero_9000kab = "" ;
        public string loteria_9000kab = "" ;
        public int num_01_9000kab = 0 ;
        public int num_02_9000kab = 0 ;
        public int num_03_9000kab = 0 ;
        public int num_04_9000kab = 0 ;
        public DateTime fecha_ini_9000kab = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000kab = new DateTime(1900, 1, 1);
        public decimal gvalor_max_9000kab = 0 ;
        public decimal lvalor_max_9000kab = 0 ;
    }


    public class ty_E9000lab
    { 
        public string grupo_c_numero_9000lab = "" ;
        public string loteria_9000lab = "" ;
        public int num_01_9000lab = 0 ;
        public int num_02_9000lab = 0 ;
        public int num_03_9000lab = 0 ;
        public int num_04_9000lab = 0 ;
        public DateTime fecha_ini_9000lab = new DateTime(1900, 1, 1) ;
        public DateTime fecha_fin_9000lab = new DateTime(1900, 1, 1) ;
        public decimal gvalor_max_9000lab = 0 ;
        public decimal lvalor_max_9000lab = 0 ;
    }











 



    // *********************************
    //   TABLA DE PERMISOS INDIVIDUALES QUINIELAS
    // *********************************
    public class ty_E9000r
    {
        /// <summary>
        /// The classes from ty_E9000r on key by estacion instead of grupo_c_numero and keep only
        /// the l-prefixed cap, so they have no gvalor or gcant member to fill.
        /// </summary>
        public string estacion_9000r = "";
        public string loteria_9000r = "";
        public int num_01_9000r = 0;
        public DateTime fecha_ini_9000r = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000r = new DateTime(1900, 1, 1);
        /// <summary>
        /// The only cap is lcant_max_quini_9000r; like the other caps it starts at 0.
        /// </summary>
        public decimal lcant_max_quini_9000r = 0;
    }


    // **********************************
    //   TABLA DE PERMISOS INDIVIDUALES 2 CIFRAS P2
    // **********************************
    public class ty_E9000s
    {
        /// <summary>
        /// Two int slots keyed by estacion_9000s and loteria_9000s, with the single cap
        /// lvalor_max_9000s.
        /// </summary>
        public string estacion_9000s = "";
        public string loteria_9000s = "";
        public int num_01_9000s = 0;
        public int num_02_9000s = 0;
        public DateTime fecha_ini_9000s = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000s = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000s = 0;
    }


    // **********************************
    //   TABLA DE PERMISOS INDIVIDUALES 2 CIFRAS P3
    // **********************************
    public class ty_E9000t
    {
        /// <summary>
        /// Three int slots, one more than ty_E9000s, with the same single cap.
        /// </summary>
        public string estacion_9000t = "";
        public string loteria_9000t = "";
        public int num_01_9000t = 0;
        public int num_02_9000t = 0;
        public int num_03_9000t = 0;
        public DateTime fecha_ini_9000t = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000t = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000t = 0;
    }


    // *********************************************
    //   TABLA DE PERMISOS 4 CIFRAS INDIVIDUAL SUPER PALE
    // *********************************************
    public class ty_E9000td
    {
        /// <summary>
        /// Two int slots with a single cap, the same field layout as ty_E9000s apart from the
        /// suffix.
        /// </summary>
        public string estacion_9000td = "";
        public string loteria_9000td = "";
        public int num_01_9000td = 0;
        public int num_02_9000td = 0;
        public DateTime fecha_ini_9000td = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000td = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000td = 0;
    }


    public class ty_E9000te
    {
        /// <summary>
        /// ty_E9000te, ty_E9000tf and ty_E9000tg share one layout of three int slots and one cap;
        /// only the suffix differs.
        /// </summary>
        public string estacion_9000te = "";
        public string loteria_9000te = "";
        public int num_01_9000te = 0;
        public int num_02_9000te = 0;
        public int num_03_9000te = 0;
        public DateTime fecha_ini_9000te = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000te = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000te = 0;
    }

    public class ty_E9000tf
    {
        public string estacion_9000tf = "";
        public string loteria_9000tf = "";
        public int num_01_9000tf = 0;
        public int num_02_9000tf = 0;
        public int num_03_9000tf = 0;
        public DateTime fecha_ini_9000tf = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000tf = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000tf = 0;
    }

    public class ty_E9000tg
    {
        public string estacion_9000tg = "";
        public string loteria_9000tg = "";
        public int num_01_9000tg = 0;
        public int num_02_9000tg = 0;
        public int num_03_9000tg = 0;
        /// <summary>
        /// As in the other station-keyed classes, both bounds start at the same placeholder, so an
        /// untouched record has a window of zero length.
        /// </summary>
        public DateTime fecha_ini_9000tg = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000tg = new DateTime(1900, 1, 1);
        public decimal lvalor_max_9000tg = 0;
    }


}//NAMESPACE
