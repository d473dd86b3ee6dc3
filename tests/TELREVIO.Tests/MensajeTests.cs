/*
 * Tests the message frames of a station, following each message from the moment it is recorded to
 * the moment it is marked read. Manda sends command "01" MSG frames and Consulta sends command
 * "11" queries, both for EST02 and U02 unless told otherwise. LeeYMarca reads one pending message
 * of EST01 with LMA and acknowledges it with PMS, so successive calls step through the queue until
 * the reply's type is "NO".
 */
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Group E: a station's messages (MSG, CMSG, LMG, LMD, LMI, LMA with PMS).</summary>
    public class MensajeTests : Prueba
    {
        /// <summary>
        /// The data is a four-field message, for example A|011|20240501100000|sin_tinta: a letter,
        /// a message code, a yyyyMMddHHmmss stamp and the text.
        /// </summary>
        private static string Manda(string data, string est = "EST02", string usu = "U02") => Envia(Trama("01", "MSG", data, est, usu));
        private static string Consulta(string tipo, string data, string est = "EST02", string usu = "U02") => Envia(Trama("11", tipo, data, est, usu));

        /// <summary>One LMA of EST01; a message ("M") is marked read with PMS and given back as "type|text".</summary>
        private static string LeeYMarca()
        {
            // The third '#' segment of the reply is split on '|': field 0 is the type, field 2 is
            // what PMS needs, and fields 3 and 4 are the code and the text.
            string[] c = Consulta("LMA", "", "EST01", "U01").TrimEnd('%').Split('#')[2].Split('|');
            // Any reply that is not a message, such as "NO" when nothing is pending, is returned
            // as it is, with no PMS sent.
            if (c[0] != "M") return c[0];
            // Marking the message with PMS is what lets the next LMA return the following one.
            Assert.Equal("@00#PMS#Todo OK%", Envia(Trama("01", "PMS", c[2], "EST01", "U01")));
            return c[3] + "|" + c[4];
        }

        [Fact]
        public void MsgGrabaYCmsgLoEncuentra()
        {
            Assert.Equal("@00#MSG#Grabo el Mensaje%", Manda("A|011|20240501100000|sin_tinta"));
            // CMSG finds a saved message by code and stamp, and on a hit it answers with MSG's
            // success text.
            Assert.Equal("@00#MSG#Grabo el Mensaje%", Consulta("CMSG", "C|011|20240501100000"));
            // The same stamp with another code (012) finds nothing.
            Assert.Equal("@01#MSG#Este Mensaje No Existe%", Consulta("CMSG", "C|012|20240501100000"));
        }

        [Fact]
        public void LmgYLmdDanGruposYTipos()
        {
            Assert.Equal("@00#LMG#9204|01|SOPORTE TECNICO|1$9204|02|ADMINISTRACION|2%", Consulta("LMG", ""));
            // Group 01 lists its message types 011 and 012.
            Assert.Equal("@00#LMD#9203|011|FALLA DE IMPRESORA$9203|012|SIN CONEXION%", Consulta("LMD", "01"));
            // An unknown group is refused.
            Assert.Equal("@01#LMD#No Existen Grupo De Mensaje%", Consulta("LMD", "99"));
        }

        [Fact]
        public void LmiDaLosMensajesDeLaEstacion()
        {
            Manda("A|011|20240502080000|impresora_trabada");
            Manda("A|021|20240502090000|papel_agotado");
            string r = Consulta("LMI", "");
            Assert.StartsWith("@00#LMI#", r);
            // LMI lists the newest first (021 at 09:00 before 011 at 08:00) in status P, with each
            // text uppercased and its underscores turned into spaces.
            Assert.Contains("9215|021|20240502090000|PAPEL AGOTADO|P|$9215|011|20240502080000|IMPRESORA TRABADA|P|", r);
        }

        [Fact]
        public void LmaDaLosMensajesHastaQuePmsLosMarca()
        {
            // Empties EST01's queue first, up to 50 reads, so the checks below see only the two
            // messages sent here.
            for (int i = 0; i < 50 && LeeYMarca() != "NO"; i++) { }
            Manda("A|012|20240503080000|sin_conexion", "EST01", "U01");
            Manda("A|021|20240503090000|papel_agotado", "EST01", "U01");
            // LMA hands the messages back in the order they were sent, which is the reverse of
            // LMI's order.
            Assert.Equal("012|SIN CONEXION", LeeYMarca());
            Assert.Equal("021|PAPEL AGOTADO", LeeYMarca());
            Assert.Equal("NO", LeeYMarca());
        }

        [Fact]
        public void TramaIncompletaOFechaMala()
        {
            // A MSG without the text field is refused under type IMSG.
            Assert.Equal("@01#IMSG#La Trama No Esta Completa%", Manda("A|011|20240501100000"));
            Assert.Equal("@01#IMSG#La Trama No Esta Completa%", Consulta("CMSG", "C|011"));
            // A stamp that does not parse gets its own error under MSG.
            Assert.Equal("@01#MSG#Problema Al Traducir Fecha Act%", Manda("A|011|2024XX01|hola"));
        }
    }
}
