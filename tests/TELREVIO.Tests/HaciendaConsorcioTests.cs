using System;
using System.Diagnostics;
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
            foreach (string s in new[] { "stubs/hacienda/start.sh", "stubs/otro_consorcio/start.sh" })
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
    /// stubs/otro_consorcio/start.sh runs on 127.0.0.1:8081.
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
            using (var c = new NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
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
            Assert.Equal(Autorizacion("T", s, 10), t[4]);
            Assert.Equal("A|" + t[4] + "|10.00", K("statu_9013k || '|' || serial_g_9013k || '|' || valor_g_9013k", s));

            Assert.Equal("@00#AT#10.00%", E("01", "AT", s + "|18|ST||" + t[1] + "|" + t[0] + "|01|prueba"));
            Assert.Equal("N|" + s + "|" + Autorizacion("A", s, 10), K("statu_9013k || '|' || serial_anulado_l_9013k || '|' || serial_anulado_g_9013k", s));
            Assert.Equal("01", Sql("select string_agg(tipo_9013w, ',') from reg9013w where serial_9013w = @p0", s));

            // a lottery group whose plays Hacienda does not know (13GN) is not sold
            Assert.Equal("@28#IT#Hacienda No Esta Configurada En Este Consorcio%",
                E("01", "IT", "g|EST01|18|" + s + "X|" + Hoy + "||ST|U01|GC1|5||5|0|0|||0|LOT2|0|$q|1|LOT2|07|0|5|1"));

            // a Hacienda that answers a page instead of JSON: the sale it was asked about is voided
            var l = new System.Net.HttpListener();
            l.Prefixes.Add("http://127.0.0.1:8096/");
            l.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    for (;;)
                    {
                        var c = l.GetContext();
                        byte[] b = Encoding.UTF8.GetBytes("<html>mantenimiento</html>");
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            try
            {
                Sql("update reg01gn set aprobar_p_url_01gn = 'http://127.0.0.1:8096/' where consorcio_a_01gn = '99'");
                Recarga();
                Assert.Equal("@30#IT#No Pudo Interpretar Trama De Hacienda %",
                    E("01", "IT", "g|EST01|18|" + s + "Y|" + Hoy + "||ST|U01|GC1|5||5|0|0|||0|LOT1|0|$q|1|LOT1|09|0|5|1"));
                Assert.Equal("N", Sql("select statu_9014 from reg9014 where serial_9014 = @p0", s + "Y"));
            }
            finally { l.Stop(); }
        }

        [Fact]
        public void PagoLoApruebaHaciendaConSuIsr()
        {
            Hacienda(true);
            // a ticket for tomorrow, whose result only it has
            string s = "H2" + DateTime.Now.ToString("HHmmssfff"), manana = DateTime.Today.AddDays(1).ToString("yyyyMMdd");
            string[] t = Vende(s, "LOT1", manana, 33, 2);
            Sql("insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, premio_02_9021, premio_03_9021, "
                + "fecha_mod_9021) values ('WELRATEC', 'LOT1', current_date + interval '36 hours', 1, 33, 44, 55, now())");
            Assert.Equal("@00#PT#120.00|" + s + "|GR1|" + Autorizacion("P", s, 120) + "%", E("01", "PT", s + "|EST01|18|ST|SP|SD|" + t[1] + "|" + t[0] + "||"));
            Assert.Equal("P|" + s + "|" + Autorizacion("P", s, 120) + "|120.00|12.00",
                K("statu_9013k || '|' || serial_pago_l_9013k || '|' || serial_pago_g_9013k || '|' || valor_pago_9013k || '|' || pago_isr_g_9013k", s));
        }

        [Fact]
        public void ElCodigoDelDiaSeGuardaYSeUsaSinHacienda()
        {
            Sql("delete from reg9013h where fecha_9013h::date = current_date");
            Hacienda(true);
            string codigo = Sha("E99|" + DateTime.Now.ToString("yyyy-MM-dd"), 16);
            Assert.Equal(codigo, Sql("select string_agg(cvol_9013h, ',') from reg9013h where fecha_9013h::date = current_date"));
            Assert.Equal(codigo, Estatico("aa_CodigoValidacionOffline"));   // taken at once, not at the next load
            string s = "H3" + DateTime.Now.ToString("HHmmssfff");
            string[] t = Vende(s, "LOT1", Hoy, 8, 5);

            // Hacienda out of reach: the next load takes the stored code, and the void is authorised with it
            Sql("update reg01gn set aprobar_p_url_01gn = 'http://127.0.0.1:9/' where consorcio_a_01gn = '99'");
            Recarga();
            Assert.Equal(codigo, Estatico("aa_CodigoValidacionOffline"));
            Assert.Equal("@00#AT#5.00%", E("01", "AT", s + "|18|ST||" + t[1] + "|" + t[0] + "|01|"));
            Assert.Equal("N|" + new CNL_HA().GeneradorNAUTCalculado_H("E99" + s + codigo, "A"),
                K("statu_9013k || '|' || serial_anulado_c_9013k", s));
        }

        // What the other consortium's server answers to the frame this one sends it (station EST02, user U02).
        static string OtroConsorcio(string tipo, string data) =>
            new NS_BELRELOR.WS_QJM.WSNL { Url = "http://127.0.0.1:8081/WSNL.asmx" }
                .RecibeCMD(Trama("11", tipo, data, "EST02", "U02", serial: "OC" + DateTime.Now.Ticks + (NTrama++)));

        [Fact]
        public void TicketGanadorYLoteriaDeOtroConsorcioLosDaSuServidor()
        {
            string d = OtroConsorcio("LTD1", "OC01|ST|000000000001|OC0000000001|18");
            // the load asks C02 for the draw of its group (LNS, one serial a second): a frame of
            // another serial before it keeps a reload in the same second from being refused as a repeat
            Recarga();
            Assert.StartsWith("@00#LTD#9011D|q|LOC1|", d);
            Assert.Equal(d, E("11", "LTD1", "OC01|ST|000000000001|OC0000000001|0"));

            string g = E("11", "LGS", "OC0000000001|0");
            Assert.Equal(OtroConsorcio("LGS", "OC0000000001|18"), g);
            Assert.StartsWith("@00#LGS#OC01|ST|000000000001|600.00|", g);

            // its lottery group: the draw of yesterday that only its database has, kept here too
            string r = "9021|1|" + DateTime.Today.AddDays(-1).ToString("yyyyMMdd") + "120000|07|15|23|00";
            Assert.Contains("^" + r + "^", E("11", "LGA", "OCG"));
            Assert.Equal(r, Sql("select trama_2_tj007 from regtj007 where grupo_tj007 = 'OCG'"));
        }

        // A sale at EST01 whose 20th field asks the authorisation ("X") of whom the lottery belongs to.
        static string Autorizada(string s, string loteria, decimal valor, string autoriza, params string[] jugadas) =>
            E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|" + valor + "||" + valor + "|0|0|||0|" + loteria + "|0|" + autoriza
                          + "$" + string.Join("$", jugadas));

        [Fact]
        public void VentaEnLoteriaDeOtroConsorcioLaHaceSuServidor()
        {
            // C02 sells it at its station EST02 (01GN), and answers its serial and document. The load
            // (LOC1 is kept only if C02 answered its draw) and the sale ask C02 for the draw (LNS, one serial a
            // second): a frame of another serial before each keeps it from repeating the last one C02 took
            string s = "H5" + DateTime.Now.ToString("HHmmssfff");
            OtroConsorcio("LSFS", "");
            Recarga();
            OtroConsorcio("LSFS", "");
            string[] t = Autorizada(s, "LOC1", 2, "X", "q|1|LOC1|12|0|1|1", "q|2|LOC1|34|0|1|1").Split('|');
            Assert.StartsWith("@00#IT#", t[0]);
            Assert.Equal("A|" + t[4] + "|" + t[6], Sql("select statu_9013a || '|' || serial_a_9013a || '|' || doc_ticket_a_9013a from reg9013a where serial_9013a = @p0", s));
            Assert.StartsWith("@00#CIT#" + t[4] + "|" + t[6] + "|", OtroConsorcio("CIT", s + "|18|" + new Lib_BELRELOR().Codigica_String(s)));

            // over C02's own limit (10 of a number in a ticket of LOC1): its refusal, and the sale voided here
            Assert.Equal("@15#IT#04 MT|LOC1|Q|12|Maximo Permitido Por Ticket-->10.00%", Autorizada(s + "R", "LOC1", 11, "X", "q|1|LOC1|12|0|11|1"));
            Assert.Equal("N", Sql("select statu_9014 from reg9014 where serial_9014 = @p0", s + "R"));
        }

        [Fact]
        public void VentaEnLoteriaDeLaLnLaApruebaSuServicio()
        {
            // VentaTicket of the LN (stubs/proveedores/ln.py) gives its reference
            string s = "H6" + DateTime.Now.ToString("HHmmssfff");
            Assert.StartsWith("@00#IT#", Autorizada(s, "LN1", 3, "X", "q|1|LN1|12|0|1|1", "p|2|LN1|12|34|2|1"));
            Assert.Matches("^A\\|LN[0-9]+$", (string)Sql("select statu_9013a || '|' || serial_a_9013a from reg9013a where serial_9013a = @p0", s));
        }

        [Fact]
        public void BingoLoVendeLaLnYSeGuardaSuCarton()
        {
            // a bingo group (07GN) always goes to the LN (VentaBingo), and its card is kept
            string s = "H7" + DateTime.Now.ToString("HHmmssfff");
            string[] t = Autorizada(s, "BNG1", 5, "", "bm|1|BNG1|5|5").TrimEnd('%').Split('|');
            Assert.StartsWith("@00#IT#", t[0]);
            Assert.Equal(25, t[11].Split(',').Length);
            Assert.Equal(t[11], Sql("select array_to_string(array(select to_char(n, 'FM00') from unnest(numeros_9014wa) n), ',') "
                + "from reg9014wa where estacion_9014wa = 'EST01' and doc_ticket_9014wa = @p0", t[1]));
        }
    }
}
