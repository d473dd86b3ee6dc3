using System;
using System.Diagnostics;
using System.IO;
using TELREVIO;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Loads the tests' database (telrevio_test) afresh from db/ once per run.</summary>
    public class BaseDatos
    {
        public static readonly string Raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        public BaseDatos()
        {
            var p = Process.Start(new ProcessStartInfo("bash", "db/load.sh telrevio_test")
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
    }
}
