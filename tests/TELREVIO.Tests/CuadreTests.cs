/*
 * Checks the cash and balance replies that frames get, mostly by reading a report, sending
 * transactions, and reading it again, so that only the difference is asserted while the database
 * keeps the rows that earlier tests wrote. E gives each frame a serial made of the clock's ticks
 * and a counter, and C sends a c11 frame as the collector COL01 of EST01. Sql writes rows straight
 * to PostgreSQL for the cases that no station frame can set up. The reply's fields are read by
 * position, so each index names one field of one report's layout.
 */
using System;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Cash and balances (group D): counts, incomes and expenses, top-ups, balances so far and the collector's reports.</summary>
    public class CuadreTests : Prueba
    {
        static readonly string Hoy = DateTime.Now.ToString("yyyyMMdd");
        static int NTrama;
        /// <summary>
        /// The counter follows the ticks, so two frames sent within the same tick still get
        /// different serials.
        /// </summary>
        static string E(string cmd, string tipo, string data, string est = "EST01", string usu = "U01") =>
            Envia(Trama(cmd, tipo, data, est, usu, serial: "CD" + DateTime.Now.Ticks + (NTrama++)));
        static string C(string tipo, string data) => E("c11", tipo, data, "EST01", "COL01");
        // the reply's data fields
        static string[] Campos(string r) => r.Substring(r.IndexOf('#', 4) + 1).TrimEnd('%').Split('|');
        /// <summary>
        /// Invariant culture, so "7.50" parses the same whatever the machine's culture.
        /// </summary>
        static decimal D(string s) => decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        // LCE of EST01: [2] sales, [6] payments, [9] top-ups, [16] incomes, [17] expenses, [18] tickets sold,
        // [22] payments made, [25] top-ups made, [34] commission on top-ups, [53] prizes of the tickets sold
        static string[] Lce() { string r = E("11", "LCE", "18|0|0|0"); Assert.StartsWith("@00#LCE#GN|", r); return Campos(r); }
        /// <summary>
        /// A moment this many seconds from now in the frames' yyyyMMddHHmmss form; Fecha(-5) is
        /// five seconds ago.
        /// </summary>
        static string Fecha(int seg) => DateTime.Now.AddSeconds(seg).ToString("yyyyMMddHHmmss");
        // rows no station frame writes (a draw's result, the audit service's stamp, the stored closings)
        static void Sql(string texto)
        {
            // Its own Npgsql connection, so the text goes to PostgreSQL as written, without the
            // OleDb translation.
            using (var c = new Npgsql.NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                new Npgsql.NpgsqlCommand(texto, c).ExecuteNonQuery();
            }
        }

        [Fact]
        public void LceYLctSumanVentaPagoRecargaGastoEIngresoDelDia()
        {
            // The totals before any of this test's frames.
            string[] a = Lce();
            string s = "D1" + DateTime.Now.ToString("HHmmssfff");
            Assert.StartsWith("@00#IT#", E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|10||10|0|0|||0|LOT1|0|$q|1|LOT1|41|0|10|1"));
            Assert.StartsWith("@00#IG#", E("01", "IG", "U01|IG|GA|PAGO_LUZ|C|150||"));
            // a ticket sold today for LOT1 three days ahead wins (its result is in) and is paid here
            string r = E("01", "IT", "g|EST01|18|" + s + "G|" + DateTime.Today.AddDays(3).ToString("yyyyMMdd")
                + "||ST|U01|GC1|1||1|0|0|||0|LOT1|0|$q|1|LOT1|63|0|1|1");
            Assert.StartsWith("@00#IT#", r);
            // Drops "@00#IT#" and the final "%"; the ticket reply's first two fields go into the
            // PT frame in swapped order.
            string[] t = r.Substring(7, r.Length - 8).Split('|');
            // LOT1's draw three days ahead with 63 as its first prize, the number that the ticket
            // at 609 played.
            Sql("insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, premio_02_9021, "
                + "premio_03_9021, fecha_mod_9021) values ('WELRATEC', 'LOT1', current_date + 3, 1, 63, 64, 65, now())");
            string pt = E("01", "PT", s + "G|EST01|18|ST|SP|SD|" + t[1] + "|" + t[0] + "||");
            Assert.StartsWith("@00#PT#", pt);
            // The prize paid is the PT reply's first field.
            decimal premio = D(pt.Substring(7).Split('|')[0]);
            // a top-up of 150 sold here (the audit service ran just now); the bank B01 earns 5% of it
            Sql("update reg9224z set ult_fecha_9224z = getdate()");
            Assert.Matches("^@00#PS#[0-9]+%$", E("01", "PS", s + "R|CLARO|8095551234|150|PS|"));
            string[] b = Lce();
            // 10 from the first ticket plus 1 from the winning one.
            Assert.Equal(D(a[2]) + 11, D(b[2]));
            Assert.Equal(long.Parse(a[18]) + 2, long.Parse(b[18]));
            Assert.Equal(D(a[6]) + premio, D(b[6]));
            Assert.Equal(long.Parse(a[22]) + 1, long.Parse(b[22]));
            Assert.Equal(D(a[53]) + premio, D(b[53]));
            Assert.Equal(D(a[9]) + 150, D(b[9]));
            Assert.Equal(long.Parse(a[25]) + 1, long.Parse(b[25]));
            // 5% of the 150 top-up is 7.5.
            Assert.Equal(D(a[34]) + 7.5m, D(b[34]));
            // The IG frame at 606 is an expense of 150; incomes stay as they were.
            Assert.Equal(D(a[17]) + 150, D(b[17]));
            Assert.Equal(D(a[16]), D(b[16]));
            string[] c = Campos(E("11", "LCT", "18|0|0|0"));
            // LCT gives the same sales, payments, top-ups and expenses as LCE.
            Assert.Equal(b[2] + "|" + b[6] + "|" + b[9] + "|" + b[17], c[2] + "|" + c[6] + "|" + c[9] + "|" + c[17]);
            // Two of the four fields are missing.
            Assert.Equal("@01#LCE#La Trama No Esta Completa%", E("11", "LCE", "18|0"));
        }

        [Fact]
        public void CeGrabaElCuadreYCceLoEncuentra()
        {
            string f = Fecha(-5);
            string r = E("01", "CE", "U02|CE|" + f + "|500|18|0|0|0", "EST02", "U02");
            Assert.StartsWith("@00#CE#", r);
            // Looking the record up by user, sequence and date gives back the very reply that CE
            // gave.
            Assert.Equal(r, E("11", "CCE", "U02|CE|" + f, "EST02", "U02"));
            // No record exists at that date.
            Assert.Equal("@01#CE#No Pudo Leer La Entrega De Efectivo%", E("11", "CCE", "U02|CE|20200101000000", "EST02", "U02"));
            Assert.Equal("@01#CE#La Secuencia XX No Esta Definida En Esta Estacion %", E("01", "CE", "U02|XX|" + f + "|1|18|0|0|0", "EST02", "U02"));
            // The amount and the fields after it are missing.
            Assert.Equal("@01#CE#La Trama No Esta Completa%", E("01", "CE", "U02|CE|" + f, "EST02", "U02"));
        }

        [Fact]
        public void IcctGrabaElCambioDeTurnoYCicctLoEncuentra()
        {
            string f = Fecha(-3);
            Assert.Equal("@00#ICCT#Grabo El Cambio De Turno%", E("01", "ICCT", "U02|CE|" + f + "|300", "EST02", "U02"));
            // CICCT answers with the ICCT type and the same text as the recording.
            Assert.Equal("@00#ICCT#Grabo El Cambio De Turno%", E("11", "CICCT", "U02|CE|" + f, "EST02", "U02"));
            Assert.Equal("@01#ICCT#No Existe Este Cambio De Turno%", E("11", "CICCT", "U02|CE|20200101000000", "EST02", "U02"));
        }

        [Fact]
        public void IgRespetaElBalanceDelResponsableYCigLoEncuentra()
        {
            // the responsible receives what the station hands over and may hold at most 10000
            Assert.Equal("@01#IG#El Responsable Excede el Balance Maximo Permitido, Llame a la Central%",
                E("01", "IG", "U02|IG|GA|EXCESO|C|20000||", "EST02", "U02"));
            string f = Fecha(-2);
            // 60 is received, well under the 10000 limit.
            string r = E("01", "IG", "U02|IG|" + f + "|GA|ENTREGA|C|60||", "EST02", "U02");
            Assert.StartsWith("@00#IG#", r);
            Assert.Equal(r, E("11", "CIG", "U02|IG|" + f, "EST02", "U02"));
            // it then delivers 50 of it back to the station, but not more than it holds
            Assert.StartsWith("@00#IG#", E("01", "IG", "U02|IG|IN|DEVUELVE|D|50||", "EST02", "U02"));
            // 99999 is more than the 10 left.
            Assert.Equal("@01#IG#El Responsable No Cuenta Con Balance Para Esta Transaccion%",
                E("01", "IG", "U02|IG|IN|DEVUELVE|D|99999||", "EST02", "U02"));
            Assert.Equal("@01#IG#La Trama No Esta Completa%", E("01", "IG", "U02|IG", "EST02", "U02"));
        }

        [Fact]
        public void RbcRecargaAlClienteYCrbcVigilaElMaximoDelDia()
        {
            string lcl = E("11", "LCL", "C001");
            Assert.StartsWith("@00#LCL#9201|C001|CLIENTE 01|", lcl);
            // The whole reply is split here, not its data fields, so [0] holds "@00#LCL#9201".
            decimal antes = D(lcl.Split('|')[29]);
            Assert.StartsWith("@00#RBC#", E("01", "RBC", "C001|C001|E|200", "EST02", "U02"));
            Assert.Equal(antes + 200, D(E("11", "LCL", "C001").Split('|')[29]));
            // CRBC's reply carries RCB as its type.
            Assert.Equal("@00#RCB#OK%", E("11", "CRBC", "C001|C001|" + Fecha(0), "EST02", "U02"));
            // 00GN allows 20000 a day
            Assert.StartsWith("@00#RBC#", E("01", "RBC", "C001|C001|E|20000", "EST02", "U02"));
            Assert.Equal("@01#RCB#Excede el Maximo Permitido por Dia%", E("11", "CRBC", "C001|C001|" + Fecha(0), "EST02", "U02"));
            // The second client field is missing.
            Assert.Equal("@01#RBC#La Trama No Esta Completa%", E("01", "RBC", "C001|E|200", "EST02", "U02"));
        }

        [Fact]
        public void LbvDaLosBloquesDeValorDelGrupo()
        {
            // The whole reply comes from the rows that db/ loads, so it changes with them.
            Assert.Equal("@00#LBV#9000v|Q|LOT1|77||||20240101000000|20991231235959|5000.00|1000.00%", E("11", "LBV", ""));
        }

        [Fact]
        public void CvrrYCvdrSumanLosCierresGuardadosDelPeriodo()
        {
            // EST01's stored closings: the day 2024-03-05 (9038a) and, before it, what it owed on 2024-03-04 (9038b)
            Sql("insert into reg9038a (compania_9038a, estacion_9038a, fecha_fin_9038a, fecha_ini_9038a, v_q_9038a, c_q_9038a, "
                + "pc_q_9038a, ventas_9038a, pago_9038a, cant_ventas_9038a, comision_ventas_9038a, valor_a_pagar_9038a) "
                + "values ('WELRATEC', 'EST01', '2024-03-05', '2024-03-05', 100, 10, 10, 100, 30, 4, 10, 60)");
            Sql("insert into reg9038b (compania_9038b, estacion_9038b, fecha_fin_9038b, valor_a_pagar_9038b) values ('WELRATEC', 'EST01', '2024-03-04', 77)");
            string[] r = Campos(C("CVRR", "18|da|20240305|20240305|0|0|0"));
            // Sales 100 at [2] and payments 30 at [6] come from the 9038a row; fields 3 to 5 are
            // 0.
            Assert.Equal("100.00|0|0|0|30.00", string.Join("|", r, 2, 5));
            // 4 tickets, a commission of 10, the 77 owed on 2024-03-04 from 9038b, and 60 to pay.
            Assert.Equal("4|10.00|77.00|60.00", r[18] + "|" + r[32] + "|" + r[51] + "|" + r[52]);
            string[] d = Campos(C("CVDR", "18|s|20240305|20240305|0|0|0"));
            // The detailed report gives these amounts with four decimals.
            Assert.Equal("100.00|10.0000|10.0000", d[2] + "|" + d[36] + "|" + d[70]);
            // 2024-03-04 has no 9038a closing, so the two days together are not shown
            string dos = C("CVRR", "18|s|20240304|20240305|0|0|0");
            Assert.StartsWith("@00#CVRR#GN|", dos);
            // Asking for both days gives sales of 0 rather than 100.
            Assert.Equal(0m, D(Campos(dos)[2]));
            // The bad start date comes back in the message.
            Assert.Equal("@01#CVDR#Error En La Fecha Ini 2024xx05%", C("CVDR", "18|s|2024xx05|20240305|0|0|0"));
            Assert.Equal("@01#CVRR#La Trama No Esta Completa%", C("CVRR", "18|s|20240305|0|0|0"));
        }

        [Fact]
        public void CvrrhYCvdrhLeenLasVentasDeHoy()
        {
            string f = "18|s|" + Hoy + "|" + Hoy + "|0|0|0";
            string[] a = Campos(C("CVRRH", f)), ad = Campos(C("CVDRH", f));
            string s = "D3" + DateTime.Now.ToString("HHmmssfff");
            Assert.StartsWith("@00#IT#", E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|15||15|0|0|||0|LOT1|0|$q|1|LOT1|43|0|15|1"));
            string[] b = Campos(C("CVRRH", f)), bd = Campos(C("CVDRH", f));
            // sales, tickets and the 10% commission of GR1
            Assert.Equal(D(a[2]) + 15, D(b[2]));
            Assert.Equal(long.Parse(a[18]) + 1, long.Parse(b[18]));
            // 10% of 15 is 1.5.
            Assert.Equal(D(a[32]) + 1.5m, D(b[32]));
            // Other tests' payments can land here too, so only the sign is checked.
            Assert.True(D(b[3]) >= 0);
            Assert.Equal(D(ad[2]) + 15, D(bd[2]));
            Assert.Equal(D(ad[36]) + 1.5m, D(bd[36]));
            // Only the start date is sent.
            Assert.Equal("@01#CVRRH#La Trama No Esta Completa%", C("CVRRH", "18|s|" + Hoy));
        }

        [Fact]
        public void ElColectorVeLasVentasYElEfectivoDeSusEstaciones()
        {
            string s = "D2" + DateTime.Now.ToString("HHmmssfff");
            string[] a = Campos(C("CVR", "18|s|" + Hoy + "|0|0|0"));
            Assert.StartsWith("@00#IT#", E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|20||20|0|0|||0|LOT1|0|$q|1|LOT1|42|0|20|1"));
            string[] b = Campos(C("CVR", "18|s|" + Hoy + "|0|0|0"));
            Assert.Equal(D(a[2]) + 20, D(b[2]));
            // The reply's last field is R01.
            Assert.Equal("R01", b[b.Length - 1]);

            // CBPC and CBPCD: one record per station of COL01, EST01 first, with its commission (10%)
            string[] est = C("CBPC", "18|d|" + Hoy + "|0|0|0").TrimEnd('%').Split('#')[3].Split('$');
            Assert.Equal(2, est.Length);
            // EST01's record carries the same sales as CVR's field 2.
            Assert.StartsWith("|EST01|" + b[2] + "|", est[0]);
            Assert.StartsWith("|EST02|", est[1]);
            Assert.StartsWith("@00#CBPCD#", C("CBPCD", "18|d|" + Hoy + "|0|0|0"));
            Assert.StartsWith("@00#CVD#", C("CVD", "18|s|" + Hoy + "|0|0|0"));

            // RREC: the cash EST02 handed to R01 today; RALV and REL list both stations
            string rrec = C("RREC", "18|" + Hoy + "|0|0|0");
            Assert.Matches("^@00#RREC#[^#]+#R01#EST01\\|.*\\$EST02\\|", rrec);
            // After R01, EST01's record has a count and an amount before the rest.
            Assert.Matches("^@00#RALV#[^#]+#R01#EST01\\|\\d+\\|[\\d.]+\\|.*\\$EST02\\|", C("RALV", "18|" + Hoy + "|0|0|0|%"));
            Assert.Matches("^@00#REL#[^#]+#R01#EST01\\|.*\\$EST02\\|", C("REL", "18|" + Hoy + "|0|0|0"));
            // The date and the fields after it are missing.
            Assert.Equal("@01#CVR#La Trama No Esta Completa%", C("CVR", "18|s"));
        }

        [Fact]
        public void CvrYCvdDelColectorMuestranLasRecargasYFacturasDeLaEstacion()
        {
            // EST02 as seen by its collector COL01, both as a summary and in detail.
            string[] Cvr() => Campos(E("c11", "CVR", "18|s|" + Hoy + "|0|0|0", "EST02", "COL01"));
            string[] Cvd() => Campos(E("c11", "CVD", "18|d|" + Hoy + "|0|0|0", "EST02", "COL01"));
            // EST02's own LCE, as U02 reads it, to compare against.
            string[] Lce02() => Campos(E("11", "LCE", "18|0|0|0", "EST02", "U02"));
            string[] a = Cvr(), ad = Cvd(), al = Lce02();
            string s = "D4" + DateTime.Now.ToString("HHmmssfff");
            // The audit stamp is set to now before the top-up, as at 618.
            Sql("update reg9224z set ult_fecha_9224z = getdate()");
            Assert.Matches("^@00#PS#[0-9]+%$", E("01", "PS", s + "R|CLARO|8095551234|77|PS|", "EST02", "U02"));
            Assert.Matches("^@00#PS#[0-9]+%$", E("01", "PS", s + "F|EDENORTE|123456|250.50|PS|", "EST02", "U02"));
            string[] b = Cvr(), bd = Cvd(), bl = Lce02();
            // CVR: [9] top-ups, [11] bills, [25] / [27] their counts, [34] / [36] their commissions, [52] to pay, as LCE
            foreach (int i in new[] { 9, 11, 25, 27, 34, 36, 52 })
                Assert.Equal(D(bl[i]) - D(al[i]), D(b[i]) - D(a[i]));
            // The commission is 5% of the 77 top-up, 3.85; the bill adds nothing to it.
            Assert.Equal(new[] { 77m, 250.50m, 3.85m }, new[] { D(b[9]) - D(a[9]), D(b[11]) - D(a[11]), D(b[34]) - D(a[34]) });
            // CVD: [106] top-ups, [108] bills, [120] the top-ups' commission
            Assert.Equal(new[] { 77m, 250.50m, 3.85m }, new[] { D(bd[106]) - D(ad[106]), D(bd[108]) - D(ad[108]), D(bd[120]) - D(ad[120]) });
        }
    }
}
