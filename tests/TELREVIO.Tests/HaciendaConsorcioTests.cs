using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Npgsql;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Starts (when they are not running yet) the Hacienda stand-in and the other consortium's instance.</summary>
    public class ServidoresH
    {
        public ServidoresH()
        {
            foreach (string s in new[] { "stubs/hacienda/start.sh", "tests/otro_consorcio/start.sh" })
            {
                var p = Process.Start(new ProcessStartInfo("bash", s)
                { WorkingDirectory = BaseDatos.Raiz, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
                p.StandardOutput.ReadToEndAsync();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(s + ": " + err);
            }
        }
    }

    /// <summary>
    /// Hacienda and other consortia (group H). With if_conecta_hacienda_00GN set, the start asks Hacienda
    /// (stubs/hacienda/hacienda.py) for the day's code and IT, AT and PT ask it to approve; a ticket, a
    /// winner or a lottery group of consortium C02 is read from its server, the instance that
    /// tests/otro_consorcio/start.sh runs on 127.0.0.1:8081.
    /// The 00GN flag is global and cached: a test that needs it sets it and reloads the configuration the
    /// way the program does when the data changes (a pending change for this gateway in reg0023a, taken
    /// when the 5-minute check comes due: the test makes it due), and puts both back when it ends.
    /// </summary>
    public class HaciendaConsorcioTests : Prueba, IClassFixture<ServidoresH>, IDisposable
    {
        static readonly string Hoy = DateTime.Now.ToString("yyyyMMdd");
        static int NTrama;
        static string E(string cmd, string tipo, string data, string est = "EST01", string usu = "U01") =>
            Envia(Trama(cmd, tipo, data, est, usu, serial: "HC" + DateTime.Now.Ticks + (NTrama++)));

        static object Sql(string texto, params object[] v)
        {
            using (var c = new NpgsqlConnection(ConfigurationManager.AppSettings["MyConnectionString_PG_01"]))
            {
                c.Open();
                var k = new NpgsqlCommand(texto, c);
                for (int i = 0; i < v.Length; i++) k.Parameters.AddWithValue("p" + i, v[i]);
                return k.ExecuteScalar();
            }
        }

        static object Estatico(string nombre, object valor = null)
        {
            FieldInfo f = typeof(WSNL).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Static);
            if (valor != null) f.SetValue(null, valor);
            return f.GetValue(null);
        }

        // A change of the data for this gateway, taken by the next frame (its 5-minute check made due).
        static void Recarga()
        {
            Sql("insert into reg0023a values ('WELRATEC', 'TELREVIO-001', localtimestamp(0), 'H')");
            Estatico("aa_Fecha_Chequea", new DateTime(1900, 1, 1));
            Assert.StartsWith("@00#LSFS#", E("11", "LSFS", ""));
        }

        static void Hacienda(bool conecta)
        {
            Sql("update reg00gn set if_conecta_hacienda_00gn = @p0", conecta ? "X" : "");
            Recarga();
        }

        public void Dispose()
        {
            Sql("update reg01gn set aprobar_p_url_01gn = 'http://127.0.0.1:8094/' where consorcio_a_01gn = '99'");
            Hacienda(false);
        }

        // Hacienda's numbers (stubs/hacienda/hacienda.py): the day's code, and the authorisation of an operation.
        static string Sha(string t, int n) =>
            BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(t))).Replace("-", "").Substring(0, n);
        static string Autorizacion(string letra, string codigo, decimal monto) =>
            letra + Sha(letra + "|E99|" + codigo + "|" + monto.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), 20);

        static string[] Vende(string s, string loteria, string fecha, int numero, decimal valor)
        {
            string r = E("01", "IT", "g|EST01|18|" + s + "|" + fecha + "||ST|U01|GC1|" + valor + "||" + valor + "|0|0|||0|" + loteria
                                     + "|0|$q|1|" + loteria + "|" + numero + "|0|" + valor + "|1");
            Assert.StartsWith("@00#IT#", r);
            return r.Substring(7, r.Length - 8).Split('|');
        }

        static string K(string columna, string serial) => (string)Sql("select " + columna + " from reg9013k where serial_9013k = @p0", serial);

        [Fact]
        public void VentaYAnulacionLasApruebaHacienda()
        {
            Hacienda(true);
            string s = "H1" + DateTime.Now.ToString("HHmmssfff");
            string[] t = Vende(s, "LOT1", Hoy, 7, 10);
            Assert.Equal(Autorizacion("T", s, 10), K("serial_g_9013k", s));

            Assert.Equal("@00#AT#10.00%", E("01", "AT", s + "|18|ST||" + t[1] + "|" + t[0] + "|01|prueba"));
            Assert.Equal("N|" + s + "|" + Autorizacion("A", s, 10), K("statu_9013k || '|' || serial_anulado_l_9013k || '|' || serial_anulado_g_9013k", s));
            Assert.Equal("01", Sql("select string_agg(tipo_9013w, ',') from reg9013w where serial_9013w = @p0", s));

            // a lottery group that Hacienda does not know is not sold
            Assert.Equal("@28#IT#Hacienda No Esta Configurada En Este Consorcio%",
                E("01", "IT", "g|EST01|18|" + s + "X|" + Hoy + "||ST|U01|GC1|5||5|0|0|||0|LOT2|0|$q|1|LOT2|07|0|5|1"));
        }
    }
}
