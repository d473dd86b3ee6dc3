/*
 * These tests cover the events (TEV..TEV4) and vehicle insurance (LAS..LAS11) frames. Each test
 * sends a frame through Prueba's Trama and Envia and compares the raw reply. A static constructor
 * runs the events start script once, before the class is first used. Pide gives every frame a new
 * serial from a counter shared by all the tests in the class, and Campos cuts out a reply's data.
 * TEV4 invoices reservations that TEV3 made earlier in the same test, and LAS9 and LAS10 look up
 * the policy that LAS7 has just sold.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Group G: events (TEV..TEV4) and vehicle insurance (LAS..LAS11), through the stand-in stubs/eventos.</summary>
    public class EventoSeguroTests : Prueba
    {
        static EventoSeguroTests()
        {
            // The script runs from the repository root, and WaitForExit blocks until it ends, so
            // no test can send a frame before it has finished.
            Process.Start(new ProcessStartInfo("bash", "stubs/eventos/start.sh")
            { WorkingDirectory = BaseDatos.Raiz, UseShellExecute = false }).WaitForExit();
        }

        // Each frame takes a serial of its own (a repeated serial is refused as a resend, @35).
        private static int aa_N;
        /// <summary>
        /// The counter is pre-incremented, so the first frame carries serial G1, the next G2, and
        /// so on across every test in the class.
        /// </summary>
        private static string Pide(string tipo, string data) => Envia(Trama("11", tipo, data, serial: "G" + (++aa_N)));
        private static string[] Campos(string r, char sep = '|') => r.TrimEnd('%').Split('#')[2].TrimEnd('^').Split(sep);

        [Fact]
        public void TevDaLosTiposDeEvento()
        {
            string r = Pide("TEV", "");
            Assert.StartsWith("@00#TEV#", r);
            Assert.Contains("9229a|CON|CONCIERTOS|10|ETICKET|1|10|100|20000|Boletas|B|0|2024/01/01 00:00:00", r);
            // Records are separated by '$', so the leading '$' shows that the theatre record
            // follows another record.
            Assert.Contains("$9229a|TEA|TEATRO|20|ETICKET|1|6|100|10000|Boletas|B|0|2024/01/01 00:00:00", r);
        }

        [Fact]
        public void Tev1DaLosEventosDelTipo()
        {
            Assert.Equal("@00#TEV1#EV2001|LA CASA DE BERNARDA ALBA|203005102030|SALA RAVELO|20|||203001010800|203005101800%",
                         Pide("TEV1", "TEA"));
            Assert.Equal("@01#TEV1#No Pudo Leer En Tipo De Evento %", Pide("TEV1", "XXX"));
        }

        [Fact]
        public void Tev2DaLasSecciones()
        {
            Assert.Equal("@00#TEV2#S1|PLATEA|1|1500.00|203001010800|203006151800|F$S2|PALCO|2|2500.00|203001010800|203006151800|F%",
                         Pide("TEV2", "CON|EV1001"));
            Assert.Equal("@01#TEV2#De Trama, No Pudo Leer Tipo, Evento %", Pide("TEV2", "CON"));
        }

        [Fact]
        public void Tev3ReservaAsientosSeguidos()
        {
            // The reply is split on '^' rather than passed to Campos: r[0] is the reservation id
            // and r[1] holds the seats.
            string[] r = Pide("TEV3", "TEA|EV2001|T1|2").TrimEnd('%').Split('#')[2].Split('^');
            Match a = Regex.Match(r[1], @"^L\|(\d+)\$L\|(\d+)$");
            Assert.True(a.Success, r[1]);
            // Two seats such as "L|14$L|15" pass only if the second number is the first plus one,
            // which makes them consecutive.
            Assert.Equal(int.Parse(a.Groups[1].Value) + 1, int.Parse(a.Groups[2].Value));
            Assert.Equal("@01#TEV3#202 Seccion No Existe%", Pide("TEV3", "TEA|EV2001|S9|1"));
            // The frame is missing the seat count.
            Assert.Equal("@01#TEV3#De Trama, No Pudo Obtener Reservacion %", Pide("TEV3", "TEA|EV2001|T1"));
        }

        [Fact]
        public void Tev4FacturaLaReservacion()
        {
            Pide("TEV1", "CON");
            // The first '^' field of a TEV3 reply is the reservation id that TEV4 invoices.
            string id1 = Campos(Pide("TEV3", "CON|EV1001|S1|2"), '^')[0];
            string id2 = Campos(Pide("TEV3", "CON|EV1001|S2|1"), '^')[0];
            // The TEV4 data is the order, event type, reservation id, amount and event.
            string[] f1 = Pide("TEV4", "ORD1|CON|" + id1 + "|3000|EV1001").TrimEnd('%').Split('#')[2].Split('^');
            string[] c1 = f1[0].Split('|');
            Assert.Equal("SE", c1[0]);
            Assert.Equal("3000.00", c1[3]);              // 2 seats of PLATEA at 1500.00
            Assert.Equal("3000.00", c1[4]);
            // The second '^' part lists one '$'-separated ticket for each seat, which gives two
            // for the two seats of id1.
            string[] t = f1[1].Split('$');
            Assert.Equal(2, t.Length);
            Assert.StartsWith("CONCIERTO DE GALA|PLATEA|A|", t[0]);
            string[] c2 = Campos(Pide("TEV4", "ORD2|CON|" + id2 + "|2500|EV1001"), '^')[0].Split('|');
            Assert.Equal(long.Parse(c1[1]) + 1, long.Parse(c2[1]));  // the station's SE number moves on
            Assert.Equal("2500.00", c2[3]);
            // Invoicing id1 a second time is refused, even with a new order number.
            Assert.Equal("@01#TEV4#302 Reservacion Ya Facturada%", Pide("TEV4", "ORD3|CON|" + id1 + "|3000|EV1001"));
            Assert.Equal("@01#TEV4#Esta Transaccion No Alcanza el Minimo de:  100 Permitido Para Este Tipo de Eventos(9229a) %",
                         Pide("TEV4", "ORD4|CON|" + id1 + "|50|EV1001"));
            // The event field is missing.
            Assert.Equal("@01#TEV4#De Trama, No Pudo Obtener Reservacion %", Pide("TEV4", "ORD5|CON|" + id1));
        }

        [Fact]
        public void LasYCatalogosDeSeguro()
        {
            Assert.Equal("@00#LAS#AS01|SEGUROS ALFA|8095550101|POLIZAS@ALFA.EXAMPLE$AS02|SEGUROS BETA|8095550202|POLIZAS@BETA.EXAMPLE%", Pide("LAS", ""));
            Assert.Equal("@00#LAS1#B1|BASICO ALFA|1500.00$F1|FULL ALFA|4500.00%", Pide("LAS1", "AS01"));
            Assert.Equal("@01#LAS1#No Existen Planes Para Esta Aseguradora: AS09 Activo%", Pide("LAS1", "AS09"));
            Assert.Equal("@00#LAS2#A|AUTOMOVIL$J|JEEPETA$M|MOTOCICLETA%", Pide("LAS2", ""));
            Assert.Equal("@00#LAS3#KIA|KIA$TOY|TOYOTA%", Pide("LAS3", "J"));
            Assert.Equal("@00#LAS4#CIV|CIVIC%", Pide("LAS4", "HON|A"));
            Assert.Equal("@00#LAS5#JUAN|PEREZ|GOMEZ|8095551234|JUAN.PEREZ@CORREO.EXAMPLE%", Pide("LAS5", "00100000001"));
            Assert.Equal("@00#LAS11#BL|BLANCO$NG|NEGRO$RJ|ROJO%", Pide("LAS11", ""));
        }

        [Fact]
        public void Las6YLas8DanTarifasYProductosDelPlan()
        {
            Assert.Equal("@00#LAS6#1900.00%", Pide("LAS6", "RAV|B1"));
            Assert.Equal("@01#LAS6#No Existen Tarifas Para Este Modelo: RAV Con Este Plan: Z9 Activo%", Pide("LAS6", "RAV|Z9"));
            Assert.Equal("@00#LAS8#GRU|SERVICIO DE GRUA|B1|300.00$ACC|ASISTENCIA LEGAL|B1|200.00%", Pide("LAS8", "AS01|B1"));
            Assert.Equal("@01#LAS8#No Existen Productos Registrados o Activos en la Aseguradora AS02 con el plan B1 %", Pide("LAS8", "AS02|B1"));
        }

        /// <summary>
        /// string.Format fills {0} with the plan code: B1 is used for a valid sale and Z9 for an
        /// unknown plan.
        /// </summary>
        private const string Venta = "SV|AS01|CEDULA|00200000002|8095559999||CHS123456|A123456|A|TOY|COR|2020|BL|{0}|2000|GRU,ACC|ANA|MARTE|X";

        [Fact]
        public void Las7VendeYLas9Las10EncuentranLaPoliza()
        {
            string[] v = Campos(Pide("LAS7", string.Format(Venta, "B1")));
            Assert.Equal("SG", v[0]);
            Assert.Matches(@"^AS01-ALF-AUT-B-\d{6}$", v[3]);                // the insurer's policy for the plan's code
            // v[7] is "5000.00", while the frame's own amount field is 2000, which LAS9 shows as
            // "2000.00".
            Assert.Equal(new[] { "alf-aut-b", "5000.00", "automovil privado" }, new[] { v[6], v[7], v[8] });
            string[] r = Campos(Pide("LAS9", v[3]));
            Assert.Equal(new[] { "SEGUROS ALFA", "SG", v[1] }, new[] { r[0], r[1], r[2] });
            // string.Join(r, 4, 11) joins r[4] through r[14].
            Assert.Equal("00200000002|ANA MARTE|TOYOTA|COROLLA|CHS123456|A123456|2020|BL|2000.00|" + v[3] + "|AUTOMOVIL PRIVADO",
                         string.Join("|", r, 4, 11));
            // The product names come back in a different order from the codes "GRU,ACC" sent in
            // the sale.
            Assert.Equal("ASISTENCIA LEGAL,SERVICIO DE GRUA", r[20]);
            Assert.Equal("@00#LAS10#AS01|SEGUROS ALFA|B1|BASICO ALFA|A|AUTOMOVIL|TOY|TOYOTA|COR|COROLLA|2020|BL|2000.00|CHS123456|A123456|"
                         + "00200000002|ANA|MARTE|8095559999||8095550101|POLIZAS@ALFA.EXAMPLE|ACC,GRU^%", Pide("LAS10", v[3]));
        }

        [Fact]
        public void Las7RechazaPlanDesconocidoYTramaIncompleta()
        {
            // Lee_Cod_Asg_Plan finds no rate for plan Z9 and gives null, which the sale indexes: the code's general error.
            Assert.Equal("@01#NET#No Entiende Esta Trama%", Pide("LAS7", string.Format(Venta, "Z9")));
            // The frame stops after three fields, so the sale cannot be read.
            Assert.Equal("@01#LAS7#De Trama, No Pudo Obtener Reservacion %", Pide("LAS7", "SV|AS01|CEDULA"));
            Assert.Equal("@01#LAS9#No Pudo Leer Poliza en Qjm %", Pide("LAS9", "AS01-XX-000000"));
            // LAS10 is given two fields here instead of a policy number.
            Assert.Equal("@01#LAS10#De Trama, No Pudo Obtener Seguro %", Pide("LAS10", "AS01|X"));
        }
    }
}
