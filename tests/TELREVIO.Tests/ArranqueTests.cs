using System.Text.RegularExpressions;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Group A: start, login and configuration (seed of db/10_base.sql).</summary>
    public class ArranqueTests : Prueba
    {
        // Each frame takes a serial of its own: a station that repeats its last serial within
        // 00GN's wait is refused (@35) by the resend check.
        private static int aa_N;
        private static string T(string cmd, string tipo, string data, string est = "EST01", string usu = "U01", string clave = "1234")
            => Trama(cmd, tipo, data, est, usu, clave, "A" + (++aa_N));

        [Fact]
        public void TramaVaciaNoSeEntiende()
        {
            Assert.Equal("@01#NET#No Entiende Esta Trama%", Envia(""));
        }

        [Fact]
        public void LoginDeEstacionColectorYConsorcio()
        {
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("11", "LSFS", "")));
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("c11", "LSFS", "", "EST01", "COL01")));
            Assert.Matches("^@00#LSFS#\\d{14}%$", Envia(T("s11", "LSFS", "", "C01", "S01")));
        }

        [Fact]
        public void LoginRechazado()
        {
            Assert.Equal("@01#LSFS#Clave Incorrecta%", Envia(T("11", "LSFS", "", clave: "9999")));
            Assert.Equal("@01#DF#Error No Se Encuentra Usuario U09 Definido En El Servidor%", Envia(T("11", "LSFS", "", usu: "U09")));
            Assert.Equal("@63#HIE#Debe Esperar La Hora De Inicio%", Envia(T("11", "LSFS", "", "EST03", "U03")));
            Assert.Equal("@01#CUS#Llame A La Central, Para Su Acceso%", Envia(T("11", "CUS", "MAC09|221113|18", "0000")));
            Assert.Equal("@01#CUS#Clave Incorrecta %", Envia(T("c11", "CUS", "MAC02|221113|18", "0000", "COL01", "9999")));
        }

        [Fact]
        public void CusDaLaConexion()
        {
            string r = Envia(T("11", "CUS", "MAC01|221113|18", "0000"));
            Assert.Matches("^@00#CUS#EST01\\|\\d{14}#127.0.0.1\\|8080\\|/WSNL.asmx\\|1\\|", r);
            Assert.EndsWith("|127.0.0.1|8080|/WSNL.asmx|1%", r);
            Assert.StartsWith("@00#CUS#EST02|", Envia(T("c11", "CUS", "MAC02|221113|18", "0000", "COL01")));
        }

        [Fact]
        public void LfsAvisaActualizacionesHastaQuePac()
        {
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
        }

        [Fact]
        public void LpuLedYLec()
        {
            Assert.Equal("@00#LPU#0107_9|A10|M01|M02%", Envia(T("11", "LPU", "")));
            Assert.StartsWith("@00#LED#9005_DF|WELRATEC|EST01|ESTACION 01|01/01/2024 00:00:00|B01|ST|SP|", Envia(T("11", "LED", "EST01")));
            Assert.Equal("@00#LEC#CAJA PRINCIPAL%", Envia(T("11", "LEC", "01")));
            Assert.Equal("@01#LEC#No Pudo Leer Estacion - Codigo%", Envia(T("11", "LEC", "99")));
        }

        [Fact]
        public void FesRegistraEntradaYSalidaQueVedLee()
        {
            Assert.Equal("@00#MSG#Grabo Fecha Ent-Sal%", Envia(T("01", "FES", "20240101080000", "EST02", "U02")));
            Assert.Equal("@01#VED#OTRO MAQUINA ENTRO CON LA ESTACION :EST02%", Envia(T("01", "VED", "", "EST02", "U02")));
            Assert.Equal("@00#MSG#Grabo Fecha Ent-Sal%", Envia(T("01", "FES", "20240101170000", "EST02", "U02")));
            Assert.StartsWith("@00#VED#", Envia(T("01", "VED", "", "EST02", "U02")));
        }

        [Fact]
        public void PmsYBt14()
        {
            Assert.Equal("@00#PMS#Todo OK%", Envia(T("01", "PMS", "20240102000000")));
            Assert.Equal("@00#BT14# OK %", Envia(T("BT14", "BT14", "")));
        }

        [Fact]
        public void TramaIncompleta()
        {
            Assert.Equal("@01#EE#Index was outside the bounds of the array.%", Envia("@11#LSFS%"));
            Assert.Equal("@01#PAC#La Trama No Esta Completa%", Envia(T("01", "PAC", "a|b")));
            Assert.Equal("@01#LFS#EU: Error En Trama%", Envia(T("11", "LFS", "MAC01")));
        }
    }
}
