using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using TELREVIO;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Loads the tests' database (the one App.config names) afresh from db/ once per run.</summary>
    public class BaseDatos
    {
        public static readonly string Raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        public static readonly string Nombre = Regex.Match(CNL_DB.MyConnectionString_PG_01, "Database=(\\w+)").Groups[1].Value;

        public BaseDatos()
        {
            var p = Process.Start(new ProcessStartInfo("bash", "db/load.sh " + Nombre)
            { WorkingDirectory = Raiz, UseShellExecute = false, RedirectStandardError = true });
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new Exception("db/load.sh: " + err);
        }
    }

    [CollectionDefinition("bd")]
    public class ColeccionBD : ICollectionFixture<BaseDatos> { }

    /// <summary>Sends frames to RecibeCMD as the web host does, through a WSNL instance.</summary>
    [Collection("bd")]
    public abstract class Prueba
    {
        protected static string Envia(string trama) => new WSNL().RecibeCMD(trama);

        static int aa_Serial;

        /// <summary>A station's frame, user and password encoded with the key that the date field carries.</summary>
        protected static string Trama(string cmd, string tipo, string data, string estacion = "EST01",
                                      string usuario = "U01", string clave = "1234", string serial = null)
        {
            var lib = new Lib_BELRELOR();
            serial = serial ?? "S" + (++aa_Serial).ToString();  // the same serial twice in a row is refused (@35)
            string llave = "37";
            string fecha = DateTime.Now.ToString("MMddHHmmss") + "." + llave;
            return "@" + cmd + "#" + tipo + "#" + serial + "#" + lib.Codifica_PWD_P(usuario, llave) + "#"
                 + lib.Codifica_PWD_P(clave, llave) + "#" + fecha + "#WELRATEC#" + estacion + "#" + data + "%";
        }
    }
}
