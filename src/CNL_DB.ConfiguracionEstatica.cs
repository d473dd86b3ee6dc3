namespace TELVADEX
{
    using Microsoft.CSharp.RuntimeBinder;
    using Newtonsoft.Json;
    using System.Data.OleDb;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Xml.XPath;
    public partial class CNL_DB
    {
        /// <summary>
        /// These are public static fields that are not readonly, so any code can reassign them at
        /// runtime and the change is seen process-wide.
        /// </summary>
        /// <summary>
        /// appSettings as they stood at start: once System.Web.Services is in use, Mono reads
        /// ConfigurationManager.AppSettings from the web configuration, empty outside a web host.
        /// </summary>
        public static readonly System.Collections.Specialized.NameValueCollection aa_AppSettings = new System.Collections.Specialized.NameValueCollection(System.Configuration.ConfigurationManager.AppSettings);
        public static string MyConnectionString_PG_01 = aa_AppSettings["MyConnectionString_PG_01"];
        public static string MyConnectionString_PG_02 = aa_AppSettings["MyConnectionString_PG_02"];
        public static string MyCompania = "WELRATEC";
        public static string MySistema = "BNL";
        /// <summary>
        /// This ends with a backslash, so a file name can be appended directly. MyPATH_Rp has no
        /// trailing backslash, so callers must add the separator themselves.
        /// </summary>
        public static string MyPATH = "c:\\sys_BELRELOR\\";
        public static string MyWelratecTemp = "c:\\welratec_temp\\";
        public static string MyPATH_Rp = "c:\\sys_BELRELOR\\NL_Reportes_BELRELOR";
        public static string MyTitle = "LOTO CENTRAL";
        public static string MyTituloPantalla = "LOTO CENTRAL V19";
        public static string SInsert = "INSERT";
        public static string SDuplicate = "DUPLICATE";
        public static int MyFDec = 14;
        public static string aa_Char_esp = "@%^$#|'";
        /// <summary>
        /// The consortium codes are strings, so "50" and "050" do not match.
        /// </summary>
        public static string aa_Consorcio_LN = "50";
        public static string aa_Consorcio_Hacienda = "99";
        public static string aa_MascotaMillonaria = "NMM";
        public static string aa_ZodiacoMillonario = "NZM";
    }
}
