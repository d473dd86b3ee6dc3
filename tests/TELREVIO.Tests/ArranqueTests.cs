/*
 * Tests the server's handling of start-up, login and configuration frames by sending text frames
 * through Envia and comparing the replies exactly or against patterns. T builds each frame with a
 * default station, user and password and a fresh serial from the static counter aa_N. Sql runs one
 * scalar query on the PostgreSQL database, either to seed rows or to read results back. Refresca
 * combines both: it writes a change, announces it, forces WSNL's periodic check to be due, and
 * then sends a frame that picks the change up. All tests share the database and the counter, so
 * ElRefrescoTomaLasFilasCambiadas puts its changed rows back in a finally block.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Group A: start, login and configuration (seed of db/10_base.sql).</summary>
    public class ArranqueTests : Prueba
    {
        // Each frame takes a serial of its own: a station that repeats its last serial within
        // 00GN's wait is refused (@35) by the resend check.
        private static int aa_N;
        /// <summary>
        /// The counter is pre-incremented and shared by every test in the class, so the first frame
        /// sent carries serial A1, the next A2, and so on.
        /// </summary>
        private static string T(string cmd, string tipo, string data, string est = "EST01", string usu = "U01", string clave = "1234")
            => Trama(cmd, tipo, data, est, usu, clave, "A" + (++aa_N));

        static string Sql(string texto)
        {
            // Each call opens its own connection, which the using block disposes once the value
            // has been read.
            using (var c = new Npgsql.NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                // Only the first column of the first row is returned. Inserts and updates return
                // null here, which Convert.ToString turns into an empty string.
                return Convert.ToString(new Npgsql.NpgsqlCommand(texto, c).ExecuteScalar());
            }
        }

        // A change of the rows, announced for this gateway (reg0023a) and taken by the next frame once
        // its 300-second check is due (made due here).
        static string Refresca(string cambio, string tipo)
        {
            // Both statements go in one command text, so the change and its announcement are sent
            // together, and the announcement is stamped with the current time.
            Sql(cambio + "; insert into reg0023a values ('WELRATEC', 'TELREVIO-001', localtimestamp(0), 'A')");
            // The field is private and static, so reflection needs NonPublic and Static flags and
            // a null target object.
            typeof(WSNL).GetField("aa_Fecha_Chequea", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new DateTime(1900, 1, 1));
            return Envia(T("11", tipo, ""));
        }

        [Fact]
        public void TramaVaciaNoSeEntiende()
        {
            // An empty frame and a known command with the wrong Tipo both get the same generic
            // refusal.
            Assert.Equal("@01#NET#No Entiende Esta Trama%", Envia(""));
            // commands 02, 03 and 20, and an unknown Tipo, from a logged-in station
            foreach (string cmd in new[] { "02", "03", "20" })
                Assert.Equal("@01#NET#No Entiende Esta Trama%", Envia(T(cmd, "LSFS", "")));
            Assert.Equal("@01#NET#No Entiende Esta Trama%", Envia(T("11", "ZZZ", "")));
        }

        [Fact]
        public void ElArranqueTomaLosCambiosPendientes()
        {
            // Command 11 with Tipo LSFS runs the first load for the default station EST01 and user
            // U01.
            Assert.StartsWith("@00#LSFS#", Envia(T("11", "LSFS", "")));
            // the seed's pending change of this gateway was taken by the first load: applied, no longer pending
            Assert.Equal("0|1", Sql("select (select count(*) from reg0023a where fecha_0023a = '2024-01-01 08:00') || '|' || "
                + "(select count(*) from reg0023b where fecha_0023b = '2024-01-01 08:00' and pasarela_0023b = 'TELREVIO-001')"));
        }

        [Fact]
        public void ElRefrescoTomaLasFilasCambiadas()
        {
            // The finally block runs the restoring refresh even when an assertion fails, so later
            // tests still see the seed rows.
            try
            {
                // GR2's last draw three days back (no winning numbers keyed since): LOT2 is no longer sold
                string r = Refresca("update reg9007k set fecha_9007k = current_date - 3 where grupo_9007k = 'GR2'", "LGNN");
                // A leading '^' marks LOT1 as the first record of its section.
                Assert.Contains("^9007_B|LOT1|", r);
                Assert.DoesNotContain("9007_B|LOT2|", r);
                // the day's hours (06GN) now start at 240000
                Assert.Equal("@63#HIE#Debe Esperar La Hora De Inicio%", Refresca("update reg06gn set hora_inicio_06gn = '240000'", "LSFS"));
            }
            finally
            {
                // Setting GR2's draw back to yesterday and the start hour to 000000 makes LOT2
                // saleable again; the '$' shows it follows another record in its section.
                Assert.Contains("$9007_B|LOT2|", Refresca("update reg9007k set fecha_9007k = current_date - 1 where grupo_9007k = 'GR2'; "
                                                          + "update reg06gn set hora_inicio_06gn = '000000'", "LGNN"));
            }
        }

        [Fact]
        public void LoginDeEstacionColectorYConsorcio()
        {
            // The reply carries a 14-digit stamp after LSFS.
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("11", "LSFS", "")));
            // A 'c' prefix logs in a collector (COL01), and an 's' prefix on the next line logs in
            // a consortium user (S01) at C01.
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("c11", "LSFS", "", "EST01", "COL01")));
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("s11", "LSFS", "", "C01", "S01")));
        }

        [Fact]
        public void LoginRechazado()
        {
            // The wrong password 9999 is checked against the default 1234.
            Assert.Equal("@01#LSFS#Clave Incorrecta%", Envia(T("11", "LSFS", "", clave: "9999")));
            Assert.Equal("@01#DF#Error No Se Encuentra Usuario U09 Definido En El Servidor%", Envia(T("11", "LSFS", "", usu: "U09")));
            Assert.Equal("@63#HIE#Debe Esperar La Hora De Inicio%", Envia(T("11", "LSFS", "", "EST03", "U03")));
            // CUS frames use station 0000, and the MAC in the data decides the outcome; MAC09 gets
            // no access.
            Assert.Equal("@01#CUS#Llame A La Central, Para Su Acceso%", Envia(T("11", "CUS", "MAC09|221113|18", "0000")));
            // Collector and consortium refusals end with a space before '%', unlike the station's,
            // and these replies are compared exactly.
            Assert.Equal("@01#CUS#Clave Incorrecta %", Envia(T("c11", "CUS", "MAC02|221113|18", "0000", "COL01", "9999")));
            // the collector's and the consortium's other frames check the password too
            Assert.Equal("@01#LSFS#Clave Incorrecta %", Envia(T("c11", "LSFS", "", "EST01", "COL01", "9999")));
            Assert.Equal("@01#LFS#Clave Incorrecta %", Envia(T("s11", "LFS", "x|MACS01", "C01", "S01", "9999")));
            Assert.Equal("@01#LSFS#Clave Incorrecta %", Envia(T("s11", "LSFS", "", "C01", "S01", "9999")));
        }

        [Fact]
        public void CusDaLaConexion()
        {
            string r = Envia(T("11", "CUS", "MAC01|221113|18", "0000"));
            Assert.Matches("^@00#CUS#EST01\\|\\d{14}#127.0.0.1\\|8080\\|/WSNL.asmx\\|1\\|", r);
            Assert.EndsWith("|127.0.0.1|8080|/WSNL.asmx|1%", r);
            // For a collector, MAC02 resolves to EST02.
            Assert.StartsWith("@00#CUS#EST02|", Envia(T("c11", "CUS", "MAC02|221113|18", "0000", "COL01")));
        }

        [Fact]
        public void LfsAvisaActualizacionesHastaQuePac()
        {
            // The trailing A flags a pending update. After the PAC frame the flag is empty, and a
            // MAC that does not belong to EST02 is refused.
            Assert.Matches("^@00#LFS#\\d{14}\\|A%$", Envia(T("11", "LFS", "x|MAC02", "EST02", "U02")));
            Assert.Equal("@00#PAC#Todo OK%", Envia(T("01", "PAC", "20240102000000", "EST02", "U02")));
            Assert.Matches("^@00#LFS#\\d{14}\\|%$", Envia(T("11", "LFS", "x|MAC02", "EST02", "U02")));
            Assert.Equal("@01#LFS#Llame A La Central, Para Su Acceso%", Envia(T("11", "LFS", "x|MAC01", "EST02", "U02")));
        }

        [Fact]
        public void LgnnDaLosDatosGenerales()
        {
            string r = Envia(T("11", "LGNN", ""));
            Assert.StartsWith("@00#LGN#0107_9|A10|M01|M02^9005_DF|WELRATEC|EST01|ESTACION 01|", r);
            Assert.Contains("^TLOT$GR1|1|LOT1|LOTERIA 1|0$", r);
            Assert.Contains("^LCFG$50000|50|100|10.00|5000.00^", r);
            Assert.Matches(@"\^LCSI\$([^^]*\$)?18\|C01[$^]", r);  // other files' consortiums may follow
            // The indexes below count the '^'-separated sections, so p[6] is the seventh section.
            string[] p = r.Split('^');
            Assert.Equal("0013|PG|PAGOS|NL|PG|C$0013|TK|TICKETS|NL|TK|D", p[6]);       // U01's active document types
            Assert.Equal("9009ba|LOT2|GR2|P|2|0|99|P|1.00|1000.00|$9009ba|LOT2|GR2|Q|1|0|99|C|1.00|60.00|", p[7]);
            Assert.Equal("9007d|P|GR1$9007d|Q|GR1$9007d|Q|GR2", p[8]);
            Assert.Equal("9206|01|ERROR DE DIGITACION|T$9206|02|CLIENTE DESISTIO|T", p[14]);  // active void reasons
        }

        [Fact]
        public void LpuLedYLec()
        {
            Assert.Equal("@00#LPU#0107_9|A10|M01|M02%", Envia(T("11", "LPU", "")));
            Assert.StartsWith("@00#LED#9005_DF|WELRATEC|EST01|ESTACION 01|01/01/2024 00:00:00|B01|ST|SP|", Envia(T("11", "LED", "EST01")));
            // LEC looks the code up, and an unknown code such as 99 gets the error reply.
            Assert.Equal("@00#LEC#CAJA PRINCIPAL%", Envia(T("11", "LEC", "01")));
            Assert.Equal("@01#LEC#No Pudo Leer Estacion - Codigo%", Envia(T("11", "LEC", "99")));
        }

        [Fact]
        public void FesRegistraEntradaYSalidaQueVedLee()
        {
            // After an entry is recorded, VED reports another machine on the station. Once the
            // exit is recorded, VED returns that exit time as dd/MM/yyyy HH:mm:ss.
            Assert.Equal("@00#MSG#Grabo Fecha Ent-Sal%", Envia(T("01", "FES", "20240101080000", "EST02", "U02")));
            Assert.Equal("@01#VED#OTRO MAQUINA ENTRO CON LA ESTACION :EST02%", Envia(T("01", "VED", "", "EST02", "U02")));
            Assert.Equal("@00#MSG#Grabo Fecha Ent-Sal%", Envia(T("01", "FES", "20240101170000", "EST02", "U02")));
            Assert.Equal("@00#VED#01/01/2024 17:00:00%", Envia(T("01", "VED", "", "EST02", "U02")));
        }

        [Fact]
        public void PmsYBt14()
        {
            // One message falls before the PMS stamp of 2024-01-02 and one after it.
            Sql("insert into reg9005m (compania_9005m, estacion_9005m, fecha_9005m, tipo_msg_9005m, descr_9005m) values "
                + "('WELRATEC', 'EST02', '2024-01-01 09:00', 'C', 'ARRQ LEIDO'), ('WELRATEC', 'EST02', '2024-01-03 09:00', 'C', 'ARRQ NUEVO')");
            Assert.Equal("@00#PMS#Todo OK%", Envia(T("01", "PMS", "20240102000000", "EST02", "U02")));
            // After PMS, only the newer message stays in reg9005m and the older one is found in
            // reg9005n.
            Assert.Equal("ARRQ NUEVO|ARRQ LEIDO", Sql("select (select string_agg(descr_9005m, ',') from reg9005m where descr_9005m like 'ARRQ%') || '|' || "
                + "(select string_agg(descr_9005n, ',') from reg9005n where descr_9005n like 'ARRQ%')"));
            // BT14 clears the station's temporary ticket rows of the days before
            Sql("insert into reg9014 (compania_9014, estacion_9014, serial_9014, fecha_act_9014) values "
                + "('WELRATEC', 'EST02', 'ARRQ1', current_date - 1), ('WELRATEC', 'EST02', 'ARRQ2', localtimestamp)");
            Assert.Equal("@00#BT14# OK %", Envia(T("BT14", "BT14", "", "EST02", "U02")));
            // Only the row dated today survives BT14.
            Assert.Equal("ARRQ2", Sql("select string_agg(serial_9014, ',') from reg9014 where serial_9014 like 'ARRQ%'"));
        }

        [Fact]
        public void TramaIncompleta()
        {
            // With fields missing, the reply carries the runtime's exception text under EE.
            Assert.Equal("@01#EE#Index was outside the bounds of the array.%", Envia("@11#LSFS%"));
            // PAC with only two data fields is refused as incomplete, and LFS with a single field
            // gets an EU error.
            Assert.Equal("@01#PAC#La Trama No Esta Completa%", Envia(T("01", "PAC", "a|b")));
            Assert.Equal("@01#LFS#EU: Error En Trama%", Envia(T("11", "LFS", "MAC01")));
        }
    }
}
