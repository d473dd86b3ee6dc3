/*
 * Tests the lottery query frames against the seeded draws, jackpots and groups, checking either a
 * whole reply or selected fields of one record. Each test sends its frame through T, which numbers
 * every frame with a fresh serial taken from a counter shared by the whole class. A reply begins
 * with a status code: @00 carries data, while @01, @02 and the like carry a message. Registro
 * reads list replies. It drops the eight-character "@00#xxx#" head and the closing '%', splits
 * records on '$' and fields on '|', and picks the record whose second field is the lottery asked
 * for.
 */
using System;
using System.Linq;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Group C: lotteries, draws and results (seed of db/30_loterias.sql on 10_base.sql).</summary>
    public class LoteriaTests : Prueba
    {
        /// <summary>
        /// Shared by every test of this class and incremented before use, so the first frame
        /// carries serial LT1 and no two frames of a run share a serial.
        /// </summary>
        private static int aa_N;
        /// <summary>
        /// Sends a command "11" frame of the given type and data with the next LT serial and
        /// returns the reply text unchanged.
        /// </summary>
        private static string T(string tipo, string data) => Envia(Trama("11", tipo, data, serial: "LT" + (++aa_N)));

        // The fields of the "9007_B" record of a lottery in an LDP / LDG / LDA reply.
        private static string[] Registro(string r, string loteria) =>
            r.Substring(8).TrimEnd('%').Split('$').Select(x => x.Split('|')).First(x => x[1] == loteria);

        /// <summary>
        /// LNG takes a yyyyMMdd date. Its variants narrow the list: LNGJE lists only LOT3, and LNGG
        /// takes group|date.
        /// </summary>
        [Fact]
        public void NumerosGanadores()
        {
            // Every result of the day comes back as one record, number|lottery|name|draw|winning
            // numbers, with records joined by '$'.
            Assert.Equal("@00#LNG#01|LOT1|LOTERIA 1|11|05 17 33$02|LOT2|LOTERIA 2|21|08 41 77$03|LR1|LOTO REAL|101|07 21 45%", T("LNG", "20231103"));
            Assert.Equal("@00#LNG#01|LOT1|LOTERIA 1|12|09 18 27$03|LR1|LOTO REAL|102|07 33 90%", T("LNG", "20231104"));
            // On the same date as the LNG above, LNGJE lists only LOT3's two draws (301, 302), yet
            // the reply still names its type LNG.
            Assert.Equal("@00#LNG#04|LOT3|LOTERIA RAPIDA|301|01 02 03$04|LOT3|LOTERIA RAPIDA|302|04 05 06%", T("LNGJE", "20231103"));
            // Filtered by group LLR, 20231104 yields only LR1's record, though LNG for that date
            // also listed LOT1.
            Assert.Equal("@00#LNGG#03|LR1|LOTO REAL|102|07 33 90%", T("LNGG", "LLR|20231104"));
            Assert.Equal("@02#LNG#No Existen Premios%", T("LNG", "20231105"));
            Assert.Equal("@02#LNGG#No Existen Premios%", T("LNGG", "ZZZ|20231103"));
            // A seven-digit date is refused as unreadable, while a valid date with no results gets
            // @02 instead.
            Assert.Equal("@01#LNG#No Pudo Leer La Fecha De Juego%", T("LNG", "2023110"));
            // LNGG with a group but no date field is refused as a frame it does not understand.
            Assert.Equal("@01#LNGG#No Entiende Esta Trama%", T("LNGG", "LLR"));
        }

        [Fact]
        public void AcumuladosYNumeroDeSorteo()
        {
            // the next draw is the group's last (103) plus one
            Assert.Equal("@00#LAL#LLR|LOTO REAL|104|150000.50|0%", T("LAL", ""));
            // LALR gives exactly the reply of LAL.
            Assert.Equal("@00#LALR#LLR|LOTO REAL|104|150000.50|0%", T("LALR", ""));
            // For the same group and draw 104, LAJP reports 25000.00, not the 150000.50 of LAL.
            Assert.Equal("@00#LAJP#LLR|LOTO REAL|104|25000.00|0%", T("LAJP", "LLR"));
            // For an unknown group this reply has no type segment between the status and the
            // message.
            Assert.Equal("@02#No No Pudo Leer Los Acumulados%", T("LAJP", "ZZZ"));
            // LNSJP and LNS both return draw 103, one less than the 104 that LAL reports, each
            // with its own amount.
            Assert.Equal("@00#LNSJP#103|25000.00%", T("LNSJP", "LLR"));
            Assert.Equal("@00#LNS#103|150000.50%", T("LNS", "LLR"));
            Assert.Equal("@00#ALNS#TODO OK%", T("ALNS", ""));
            // Repeating LNS after ALNS returns the same draw and amount, so the ALNS call above
            // leaves what LNS reads unchanged.
            Assert.Equal("@00#LNS#103|150000.50%", T("LNS", "LLR"));
            Assert.Equal("@01#LNS#No Pudo Leer NumSorteo%", T("LNS", "ZZZ"));
        }

        [Fact]
        public void LoteriasDelDia()
        {
            // Fields of LR1's record by position: 31 is the group (LLR), 105 the last draw, 106
            // the jackpot, 107 a trailing flag.
            string[] p = Registro(T("LDP", ""), "LR1");
            Assert.Equal(new[] { "LLR", "A", "1.00", "103", "150000.50", "1" }, new[] { p[31], p[57], p[58], p[105], p[106], p[107] });
            // LDG filtered by group LLR still lists LR1, with its name in field 2.
            string[] g = Registro(T("LDG", "LLR"), "LR1");
            Assert.Equal(new[] { "LOTO REAL", "LLR", "103", "150000.50", "1" }, new[] { g[2], g[31], g[105], g[106], g[107] });
            // GR3 opens 30 minutes after LR1's result of today was entered
            Assert.StartsWith("@01#LDG#Espere ", T("LDG", "GR3"));
            // An unknown group is answered as if no lottery were open at this hour of this day.
            Assert.Equal("@01#LDG#No Existen Loteria Para Esta Hora De Este Dia%", T("LDG", "ZZZ"));
            string a = T("LDA", "LLR");
            Assert.Equal(new[] { "103", "150000.50" }, new[] { Registro(a, "LR1")[105], Registro(a, "LR1")[106] });
            // LDA with no group returns the very same text as LDA for LLR.
            Assert.Equal(a, T("LDA", ""));
            // The data is the weekday numbered from Sunday = 1, since DayOfWeek counts Sunday as
            // 0; on a Wednesday (3) the frame sends "4".
            Assert.Equal("@00#LDR#9007_B|LOT3|LOTERIA RAPIDA|4%", T("LDR", ((int)DateTime.Now.DayOfWeek + 1).ToString()));
        }

        [Fact]
        public void ProcesadasYFechasDeNoSorteo()
        {
            // LPC lists 9007 records, and LR1's must appear among them with its name and group.
            string r = T("LPC", "");
            Assert.StartsWith("@00#LPC#9007|", r);
            Assert.Contains("9007|LR1|LOTO REAL|LLR", r);
            // The no-draw dates of LLR come back as group|date records: two dates, 20991224 and
            // 20991231.
            Assert.Equal("@00#LFNS#LLR|20991224$LLR|20991231%", T("LFNS", "LLR"));
            Assert.Equal("@01#LFNS#No Pudo Leer Fechas de No sorteo%", T("LFNS", "ZZZ"));
        }

        [Fact]
        public void DatosDelGrupoDeLoteria()
        {
            // The LGA reply has five sections joined by '^': TJ3 values, TJ5 with a number, the
            // group's draws (9021), the jackpot (9008f), and the 9008c amounts, the last one
            // ending in '%'.
            string[] r = T("LGA", "LLR").Split('^');
            Assert.Equal("@00#LGA#TJ3|7|21|33|45|60|90|0|1|2|3|4|5", r[0]);
            Assert.Matches("^TJ5\\|\\d+$", r[1]);
            // Draws are listed newest first. Draw 103's stamp is built from today's date at
            // 000000, so this expectation moves with the day the test runs.
            Assert.Equal("9021|103|" + DateTime.Today.ToString("yyyyMMdd") + "000000|07|21|60|00$9021|102|20231104200000|07|33|90|00"
                         + "$9021|101|20231103200000|07|21|45|00", r[2]);
            Assert.Equal("9008f|25000.00", r[3]);
            Assert.Equal("9008c|60.00|8.00|4.00|1000.00|1000.00|100.00|0.00|20000.00|100.00|100.00|100.00|0.00%", r[4]);
            string pa = T("LGAP", "LLR");
            Assert.StartsWith("@00#LGAP#TJ3|7|21|33|45|60|90|", pa);
            // LGAP begins with the same TJ3 section but ends with the jackpot and an MSG section
            // holding two 14-digit stamps and an empty field.
            Assert.Matches("\\^9008f\\|25000.00\\^MSG\\|\\d{14}\\|\\d{14}\\|\\|%$", pa);
            Assert.Equal("@01#LGA#La Trama No Esta Completa%", T("LGA", ""));
            // Only the prefix is fixed; more text follows the group name.
            Assert.StartsWith("@01#LGA#No Pudo Leer Loteria De ZZZ ", T("LGA", "ZZZ"));
        }

        [Fact]
        public void LnsjpDeUnGrupoSinAcumuladoNoLoLee()
        {
            // LLR's own draw and jackpot: AcumuladosYNumeroDeSorteo; GR1 has no jackpot, ZZZ is no group
            Assert.Equal("@01#LNSJP#No Pudo Leer NumSorteo%", T("LNSJP", "GR1"));
            Assert.Equal("@01#LNSJP#No Pudo Leer NumSorteo%", T("LNSJP", "ZZZ"));
        }

        [Fact]
        public void LgaYLgapDanElSorteoDeTresNumeros()
        {
            // the back office records a result of LOT2 (GR2) with its three numbers only: prizes 4 to 10 stay empty
            using (var c = new Npgsql.NpgsqlConnection(TELVADEX.CNL_DB.MyConnectionString_PG_01))
            {
                // Opens a connection of its own with the project's PostgreSQL connection string
                // and writes draw 22 of LOT2, filling only prizes 1 to 3.
                c.Open();
                new Npgsql.NpgsqlCommand("insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, premio_02_9021, "
                    + "premio_03_9021, fecha_mod_9021) values ('WELRATEC', 'LOT2', timestamp '2023-11-06 13:00', 22, 4, 5, 6, now())", c).ExecuteNonQuery();
            }
            // The draw shows its stamp as yyyyMMddHHmmss and its numbers padded to two digits (4
            // becomes 04), followed by a trailing 00.
            Assert.Contains("9021|22|20231106130000|04|05|06|00", T("LGA", "GR2"));
            Assert.Contains("9021|22|20231106130000|04|05|06|00", T("LGAP", "GR2"));
        }

        [Fact]
        public void JugadaCombinada()
        {
            // The data is lottery|combination. Active C1 returns its 9009a record, inactive C2 and
            // unknown C9 get different refusals, and a frame without a combination field is
            // refused on its parameters.
            Assert.Equal("@00#LCJ#9009a|LR1|C1|1|00|49|C|1|60|%", T("LCJ", "LR1|C1"));
            Assert.Equal("@01#LCJ#Esta Jugada De Combinacion, No Esta Activo%", T("LCJ", "LR1|C2"));
            Assert.Equal("@01#LCJ#No Pudo Leer Esta Combinacion%", T("LCJ", "LR1|C9"));
            Assert.Equal("@01#LCJ#Los Parametro De Salida No Estan Carrecto%", T("LCJ", "LR1"));
        }
    }
}
