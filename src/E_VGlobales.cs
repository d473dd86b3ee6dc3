namespace TELVADEX
{
    /// <summary>
    /// Settings of the data layer: connection strings, paths and database error texts.
    /// </summary>
    public class E_VGlobales
    {
        public string MyDB = "";
        public string dbase_driver = "";
        public string ConnectionString_01 = "";
        public string ConnectionString_02 = "";
        public string ConnectionString_01_Otro_Consorcio = "";
        public string ConnectionString_PG_01 = "";
        public string ConnectionString_PG_02 = "";
        public string Maquina = "";
        public string Sistema = "";
        public string User = "";
        public string Password = "";
        public string Correo = "";
        public string PasswordCorreo = "";
        public string Host = "";
        public string Path = "";
        public string Path_Rp = "";
        public string Path_WelratecTemp = "";
        public string Server = "";
        public string DBconection = "";
        public string DataBase = "";
        public string Compania = "";
        public string Fecha_graba = "";
        public string fecha_lee = "";
        public string Title = "";
        public string TituloPantalla = "";
        public string FormatIC = "";
        public string FormatIN = "";
        public string FormatDC = "";
        public string FormatDN = "";
        public string Usuario = "";
        public string UserDB = "";
        public string PasswordDB = "";
        public string FileLocal = "";
        public string String_Temp_table = "";
        public string String_Temp_index = "";
        public string MonedaL = "";
        public string compania_descr = "";
        public string MascotaMillonaria = "";
        public string ZodiacoMillonario = "";
        public string TipoConnection = "";
        public int ConnectionTimeout = 0;
        public int DBCommandTimeout = 0;
        public int CmdCommandTimeout = 0;
        public string TipoQuery = "";
        public string UProcAlmacenados = "";
        public string SInsert = "";
        public string SDuplicate = "";
        public string SLock = "";
        public string SDeadLock = "";
        public string Consorcio_LN = "";
        public string STimeOut = "";
        public string SExpire = "";
        public System.Data.IsolationLevel IsolationLevel = System.Data.IsolationLevel.ReadUncommitted;
        public int FDec = 0;
        public string Char_esp = "";
        public string Consorcio_Hacienda = "";
        /// <summary>
        /// Ticket types (iTipo) whose paid amount is scaled by the agreed credit over FDec.
        /// </summary>
        public const int TipotaliPedazo_6 = 6;
        public const int TipotaliParcial_11 = 11;
        public const int TipotaliCuadre_13 = 13;
        public const int Tipotalriocaribe_15 = 15;
        /// <summary>
        /// Tries of a sequence before it is read again from the table (two more tries and the
        /// write gives up), and the longest a payment transaction may take, in seconds.
        /// </summary>
        public int max_count_sec = 5;
        public int max_tiempo_Trans = 60;
    }
}
