/*
 * Tests a ticket's whole life through station frames: sale, lookups, void, payment and deposit.
 * Vende builds an IT sale for EST01 with the plays appended after '$' and returns the fields of
 * the reply. E gives every frame a serial of its own, so repeated checks are not refused as
 * resends. Resultado writes a draw's winning numbers straight into reg9021, and Sql backdates rows
 * to reach time-dependent cases. Codigo recomputes a ticket's code with the library's method, so a
 * test can compare it with the reply's or rebuild it after a change of time.
 */
using System;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Tickets (group B): sale, checks, void, payment and deposit, each through RecibeCMD.</summary>
    public class TicketTests : Prueba
    {
        /// <summary>
        /// One library instance, shared by every test, for computing and encoding ticket codes.
        /// </summary>
        static readonly Lib_BELRELOR Lib = new Lib_BELRELOR();
        /// <summary>
        /// Today's date as yyyyMMdd, taken once when the class is first used.
        /// </summary>
        static readonly string Hoy = DateTime.Now.ToString("yyyyMMdd");

        // The back office records the winning numbers of a draw (no station frame does).
        static void Resultado(string loteria, int p1, int p2, int p3)
        {
            using (var c = new Npgsql.NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                // Always writes draw 101 dated current_date, so each call adds a result for today
                // with prizes 1 to 3 only.
                var k = new Npgsql.NpgsqlCommand("insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, " +
                    "premio_02_9021, premio_03_9021, fecha_mod_9021) values ('WELRATEC', @l, current_date, 101, @a, @b, @c, now())", c);
                k.Parameters.AddWithValue("l", loteria); k.Parameters.AddWithValue("a", p1);
                k.Parameters.AddWithValue("b", p2); k.Parameters.AddWithValue("c", p3);
                k.ExecuteNonQuery();
            }
        }

        static void Sql(string texto)
        {
            using (var c = new Npgsql.NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                // Runs a statement on a new connection and ignores its result.
                new Npgsql.NpgsqlCommand(texto, c).ExecuteNonQuery();
            }
        }

        // Sells a ticket at EST01 (sequence ST, number group GC1); returns the reply's fields:
        // [0] serial code, [1] document, [2] date and time, [3] draw.
        static string[] Vende(string serial, string loteria, decimal total, params string[] jugadas)
        {
            // The total appears in two fields, and the lottery comes near the end, followed by one
            // field more.
            string data = "g|EST01|18|" + serial + "|" + Hoy + "||ST|U01|GC1|" + total + "||" + total + "|0|0|||0|" + loteria + "|0|";
            // Each play is appended after a '$', in the form kind|line|lottery|numbers|units|flag.
            foreach (string j in jugadas) data += "$" + j;
            string r = E("01", "IT", data);
            Assert.StartsWith("@00#IT#", r);
            // Drops the seven characters of "@00#IT#" and the closing '%' before splitting the
            // fields.
            return r.Substring(7, r.Length - 8).Split('|');
        }

        // A station frame of EST01 with a serial of its own (a serial already answered is refused).
        static int NTrama;
        /// <summary>
        /// Serial TK + clock ticks + counter, for example TK638345678901234567 followed by 0, 1,
        /// ...; the counter keeps two frames in the same tick apart.
        /// </summary>
        static string E(string cmd, string tipo, string data) => Envia(Trama(cmd, tipo, data, serial: "TK" + DateTime.Now.Ticks + (NTrama++)));

        /// <summary>
        /// Recomputes the code from the document and the sale's date and time, which is why a
        /// backdated ticket must have its time adjusted first.
        /// </summary>
        static string Codigo(string[] t) => Lib.Busca_Codigo_Serial_Ticket(18, "EST01", "ST", t[1], t[2], 12);

        [Fact]
        public void VentaSeEncuentraPorCitLtdLgsYLoteria()
        {
            string s = "B1" + DateTime.Now.ToString("HHmmssfff");
            // Three plays totalling 12: a quiniela on 15 for 10 units, a pale 15-27 for 1, and a
            // tripleta 15-27-33 for 1.
            string[] t = Vende(s, "LOT2", 12, "q|1|LOT2|15|0|10|1", "p|2|LOT2|15|27|1|1", "t|3|LOT2|15|27|33|1|1");
            Assert.Equal(t[0], Codigo(t));

            // CIT takes serial|18|encoded serial and begins its reply with the sale's four fields.
            Assert.StartsWith("@00#CIT#" + t[0] + "|" + t[1] + "|" + t[2] + "|" + t[3] + "||", E("11", "CIT", s + "|18|" + Lib.Codigica_String(s)));

            string d = E("11", "LTD4", "EST01|ST|" + t[1] + "||");
            // LTD4 finds the plays by document, with their numbers run together two digits each
            // (15, 1527, 152733) and lottery number 02.
            Assert.Equal("@00#LTD#9014D|q|LOT2|02|15|10|||$9014D|p|LOT2|02|1527|1|||$9014D|t|LOT2|02|152733|1|||%", d);
            // LTD1, which also gets the serial, lists the same plays under 9011D.
            Assert.Equal(d.Replace("9014D", "9011D"), E("11", "LTD1", "EST01|ST|" + t[1] + "|" + s + "|"));

            // The time is cut from the sale's "yyyy/MM/dd HH:mm:ss" at index 11. Every '$' is
            // turned into '%' so the match works whether the ticket's record is last or not.
            Assert.Contains("|" + t[2].Substring(11) + "|12.00|A|" + s + "%", E("11", "LGLFD", "LOT2|" + Hoy).Replace("$", "%"));
            Assert.StartsWith("@00#LGLFR#A|", E("11", "LGLFR", "LOT2|" + Hoy));
            // A ticket that won nothing gets @02, with the sale's time written as yyyyMMddHHmmss
            // and a prize of 0.00.
            Assert.Equal("@02#LGS#EST01|ST|" + t[1] + "|0|0|A|" + DateTime.Parse(t[2]).ToString("yyyyMMddHHmmss") + "|0.00|Este Ticket No Es Ganador%",
                E("11", "LGS", s + "|18"));

            string sd = E("11", "LSD", "MAC01|221113|18");
            Assert.StartsWith("@00#LSD#", sd);
            // The same LSD frame asked twice gets the same answer.
            Assert.Equal(sd, E("11", "LSD", "MAC01|221113|18"));
        }

        [Fact]
        public void SegundoTicketEnOtraLoteria()
        {
            // a ticket on LOT1 takes the station's next document after one on LOT2, and is listed under LOT1 only
            string s = "B5" + DateTime.Now.ToString("HHmmssfff");
            string[] t = Vende(s, "LOT2", 2, "q|1|LOT2|41|0|2|1");
            string[] t2 = Vende(s + "X", "LOT1", 5, "q|1|LOT1|40|0|5|1");
            // The second document is the first plus one, padded to 12 digits: 000000000041 is
            // followed by 000000000042.
            Assert.Equal((long.Parse(t[1]) + 1).ToString("000000000000"), t2[1]);
            Assert.Contains("|5.00|A|" + s + "X%", E("11", "LGLFD", "LOT1|" + Hoy));
            // The LOT1 ticket does not show in LOT2's list.
            Assert.DoesNotContain(s + "X", E("11", "LGLFD", "LOT2|" + Hoy));
        }

        [Fact]
        public void AnulaYChequeaLaAnulacion()
        {
            string s = "B2" + DateTime.Now.ToString("HHmmssfff");
            string[] t = Vende(s, "LOT2", 7, "q|1|LOT2|70|0|7|1");
            string at = s + "|18|ST||" + t[1] + "|" + t[0] + "|01|prueba";
            // Before the void, CAT says the ticket is not voided, and LAT previews the amount,
            // 7.00.
            Assert.Equal("@01#CAT#Este Ticket No Esta Anulado%", E("11", "CAT", at));
            Assert.Equal("@00#LAT#7.00%", E("11", "LAT", at));
            // The void answers with the ticket's amount, and CATE then confirms it.
            Assert.Equal("@00#AT#7.00%", E("01", "AT", at));
            Assert.Equal("@00#CATE#7.00%", E("11", "CATE", at));
            // A second void is refused, and CIT afterwards reports the ticket as voided.
            Assert.Equal("@01#AT#Este Ticket No Esta Activo Para Anularse%", E("01", "AT", at));
            Assert.Equal("@01#CIT#Este Ticket Esta Anulado%", E("11", "CIT", s + "|18|" + Lib.Codigica_String(s)));

            // a ticket sold more than the allowed time ago (reg00nl: 90 minutes) is not voided
            string s2 = s + "V";
            string[] v = Vende(s2, "LOT2", 3, "q|1|LOT2|71|0|3|1");
            // Moves the sale two hours back, past the 90 minutes allowed.
            Sql("update reg9014 set fecha_act_9014 = fecha_act_9014 - interval '2 hours' where serial_9014 = '" + s2 + "'");
            // Shifts the kept time by the same two hours so that Codigo produces the code that now
            // matches the stored row.
            v[2] = DateTime.Parse(v[2]).AddHours(-2).ToString("yyyy/MM/dd HH:mm:ss");
            Assert.Equal("@01#AT#Ya Paso El Tiempo Para Anular Este Ticket%",
                E("01", "AT", s2 + "|18|ST||" + v[1] + "|" + Codigo(v) + "|01|"));
        }

        [Fact]
        public void JugadaSobreSuLimiteSeRechaza()
        {
            // 20 units of a quiniela number per station and lottery (reg9027): 15 sold, 6 more refused
            string s = "B3" + DateTime.Now.ToString("HHmmssfff");
            Vende(s, "LOT2", 15, "q|1|LOT2|88|0|15|1");
            string data = "g|EST01|18|" + s + "X|" + Hoy + "||ST|U01|GC1|6||6|0|0|||0|LOT2|0|$q|1|LOT2|88|0|6|1";
            // With 15 of the 20 units of 88 already sold, 6 more are refused and the reply quotes
            // the 5 still available.
            Assert.Equal("@15#IT#04 EX| En La Loteria LOT2, Jugadas 88, Cantidad No Disponible, Solo-->  5.0000%", E("01", "IT", data));
        }

        [Fact]
        public void PagaUnGanadorUnaVezYDepositaOtro()
        {
            string s = "B4" + DateTime.Now.ToString("HHmmssfff");
            // quiniela 12 x2 units, pale 12-34 x1, tripleta 12-34-56 x1 and a losing quiniela
            string[] t = Vende(s, "LOT2", 5, "q|1|LOT2|12|0|2|1", "p|2|LOT2|12|34|1|1", "t|3|LOT2|12|34|56|1|1", "q|4|LOT2|99|0|1|1");
            // One unit each of 34 (the second prize) and 56 (the third prize), for the deposit
            // checks below.
            string[] t2 = Vende(s + "D", "LOT2", 1, "q|1|LOT2|34|0|1|1");
            string[] t3 = Vende(s + "A", "LOT2", 1, "q|1|LOT2|56|0|1|1");
            // LOT2 draws 12, 34, 56.
            Resultado("LOT2", 12, 34, 56);

            // The prize of 21120.00 includes 120 for the two units of quiniela 12 at 60 each, the
            // first-prize rate the test on EST02 shows.
            Assert.StartsWith("@00#LGS#EST01|ST|" + t[1] + "|21120.00|0.00|A|", E("11", "LGS", s + "|18"));
            string pt = s + "|EST01|18|ST|SP|SD|" + t[1] + "|" + t[0] + "||";
            // LPT previews the payment that PT then makes, both reporting group GR2.
            Assert.Equal("@00#LPT#21120.00|0.00|GR2%", E("11", "LPT", pt));
            Assert.Equal("@00#PT#21120.00|" + s + "|GR2|%", E("01", "PT", pt));
            // A second payment of the same ticket is refused, and CPT confirms the payment that
            // was made.
            Assert.Equal("@01#PT#Este Ticket Ya Esta Pago%", E("01", "PT", pt));
            Assert.Equal("@00#CPT#21120.00|" + s + "|GR2|%", E("11", "CPT", s + "|EST01|18|ST|" + t[1]));

            // the 2nd prize (8 a unit) is deposited by hand, the 3rd (4), played yesterday, by the automatic
            // deposit of one day back (tipo|dias_atras|sec|fecha_fin|deptos)
            Assert.Equal("@01#El Ticket No Esta Depositado %", E("11", "CDM", "SD|ST|" + t2[1]));
            // A manual deposit of one unit of the second prize answers 8.00.
            Assert.Equal("@00#Ya Deposito Manualmente%#8.00%", E("01", "DM", "X|SD|" + s + "D|ST|" + t2[1]));
            Assert.Equal("@00#DM#Ya Deposito Manualmente%", E("11", "CDM", "SD|ST|" + t2[1]));
            // Moves the third-prize ticket's play date one day back, so the automatic deposit of
            // one day back picks it up.
            Sql("update reg9011 set fecha_juego_9011 = fecha_juego_9011 - interval '1 day' where serial_9011 = '" + s + "A'");
            Assert.Equal("@00#DA#Ya Deposito Automaticamente%", E("01", "DA", "X|1|SD|" + Hoy + "|0"));
            Assert.Equal("@00#DM#Ya Deposito Manualmente%", E("11", "CDM", "SD|ST|" + t3[1]));
            // A second automatic deposit finds nothing left to deposit.
            Assert.Equal("@00#DA#No Tenian Ticket Para Depositar%", E("01", "DA", "X|1|SD|" + Hoy + "|0"));
        }

        [Fact]
        public void PagaEnEst01UnGanadorVendidoEnEst02()
        {
            // the paying station's cash-out takes the sequence of group PTO (LSecDGrupo)
            string s = "B6" + DateTime.Now.ToString("HHmmssfff");
            // Sold at EST02 by U02 and paid below at EST01, through E.
            string r = Envia(Trama("01", "IT", "g|EST02|18|" + s + "|" + Hoy + "||ST|U02|GC1|1||1|0|0|||0|LOT2|0|$q|1|LOT2|12|0|1|1", "EST02", "U02"));
            Assert.StartsWith("@00#IT#", r);
            // Only the '@00#IT#' head is dropped; the closing '%' stays on the last field, which
            // is never read.
            string[] t = r.Substring(7).Split('|');
            Resultado("LOT2", 12, 34, 56);
            string pt = s + "|EST02|18|ST|SP|SD|" + t[1] + "|" + t[0] + "||";
            // One unit of quiniela 12 on the first prize pays 60.00.
            Assert.Equal("@00#LPT#60.00|0.00|GR2%", E("11", "LPT", pt));
            Assert.Equal("@00#PT#60.00|" + s + "|GR2|%", E("01", "PT", pt));
            Assert.Equal("@01#PT#Este Ticket Ya Esta Pago%", E("01", "PT", pt));
            Assert.Equal("@00#CPT#60.00|" + s + "|GR2|%", E("11", "CPT", s + "|EST02|18|ST|" + t[1]));
        }

        [Fact]
        public void DescuentoDelClienteSegunElGrupoDeLaLoteria()
        {
            // C002 has 5% off the quiniela in group GR2 (reg9201a): 10.00 on LOT2 -> 0.50 in the reply's last field
            // and in the station's I9015 entry; C003 has no row and gets none
            string s = "B6" + DateTime.Now.ToString("HHmmssfff");
            Func<string, string, string[]> vende = (cliente, n) =>
            {
                // Each customer code goes both into the sale serial and into the customer field,
                // for a sale of 10 units.
                string r = E("01", "IT", "g|EST01|18|" + s + cliente + "|" + Hoy + "||ST|U01|GC1|10|" + cliente + "|10|0|0|||0|LOT2|0|$q|1|LOT2|" + n + "|0|10|1");
                Assert.StartsWith("@00#IT#", r);
                return r.Substring(7, r.Length - 8).Split('|');
            };
            Func<string, decimal> i9015 = concepto =>
            {
                using (var c = new Npgsql.NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
                {
                    c.Open();
                    // Sums the credits recorded under the concept, coalesce giving 0 when there is
                    // no row.
                    var k = new Npgsql.NpgsqlCommand("select coalesce(sum(valor_cre_9015), 0) from reg9015 where concepto_9015 = @c", c);
                    k.Parameters.AddWithValue("c", concepto);
                    return (decimal)k.ExecuteScalar();
                }
            };
            string[] t = vende("C002", "61");
            // 5% of 10.00 is 0.50, found in the sixth field of the reply.
            Assert.Equal(0.50m, decimal.Parse(t[5], System.Globalization.CultureInfo.InvariantCulture));
            // The concept names the customer and the sequence plus document, for example "Desc.
            // Ticket C002 ST000000000042".
            Assert.Equal(0.50m, i9015("Desc. Ticket C002 ST" + t[1]));
            string[] t2 = vende("C003", "62");
            // C003 has no discount row, so both the reply and the entries give 0.
            Assert.Equal(0m, decimal.Parse(t2[5], System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(0m, i9015("Desc. Ticket C003 ST" + t2[1]));
        }

        [Fact]
        public void CitDaElDescuentoDeLaVentaComoIt()
        {
            // a sale of 10 on LOT2: C002 has 0.50 off (as the station's I9015 keeps it; IT's reply writes 0.5000), no customer none
            foreach (string[] v in new[] { new[] { "C002", "0.50" }, new[] { "", "0" } })
            {
                string s = "B7" + v[0] + DateTime.Now.ToString("HHmmssfff");
                string it = E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|10|" + v[0] + "|10|0|0|||0|LOT2|0|$q|1|LOT2|64|0|10|1");
                Assert.StartsWith("@00#IT#", it);
                // CIT repeats IT's reply up to and including its last '|' and ends with the
                // discount instead. With "@00#IT#a|b|0.5000%", the last '|' is at index 10, the
                // length is 10 - 6 = 4, and the kept part is "a|b|".
                Assert.Equal("@00#CIT#" + it.Substring(7, it.LastIndexOf('|') - 6) + v[1] + "%", E("11", "CIT", s + "|18|" + Lib.Codigica_String(s)));
            }
        }
    }
}
