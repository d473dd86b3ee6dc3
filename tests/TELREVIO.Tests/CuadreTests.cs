using System;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>Cash and balances (group D): counts, incomes and expenses, top-ups, balances so far and the collector's reports.</summary>
    public class CuadreTests : Prueba
    {
        static readonly string Hoy = DateTime.Now.ToString("yyyyMMdd");
        static int NTrama;
        static string E(string cmd, string tipo, string data, string est = "EST01", string usu = "U01") =>
            Envia(Trama(cmd, tipo, data, est, usu, serial: "CD" + DateTime.Now.Ticks + (NTrama++)));
        static string C(string tipo, string data) => E("c11", tipo, data, "EST01", "COL01");
        // the reply's data fields
        static string[] Campos(string r) => r.Substring(r.IndexOf('#', 4) + 1).TrimEnd('%').Split('|');
        static decimal D(string s) => decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        // LCE of EST01: [2] sales, [3] voids, [6] payments, [16] incomes, [17] expenses, [18] tickets sold
        static string[] Lce() { string r = E("11", "LCE", "18|0|0|0"); Assert.StartsWith("@00#LCE#GN|", r); return Campos(r); }
        static string Fecha(int seg) => DateTime.Now.AddSeconds(seg).ToString("yyyyMMddHHmmss");

        [Fact]
        public void LceYLctSumanVentaGastoEIngresoDelDia()
        {
            string[] a = Lce();
            string s = "D1" + DateTime.Now.ToString("HHmmssfff");
            Assert.StartsWith("@00#IT#", E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|10||10|0|0|||0|LOT1|0|$q|1|LOT1|41|0|10|1"));
            Assert.StartsWith("@00#IG#", E("01", "IG", "U01|IG|GA|PAGO_LUZ|C|150||"));
            string[] b = Lce();
            Assert.Equal(D(a[2]) + 10, D(b[2]));
            Assert.Equal(long.Parse(a[18]) + 1, long.Parse(b[18]));
            Assert.Equal(D(a[17]) + 150, D(b[17]));
            Assert.Equal(D(a[16]), D(b[16]));
            string[] t = Campos(E("11", "LCT", "18|0|0|0"));
            Assert.Equal(b[2] + "|" + b[17], t[2] + "|" + t[17]);
            Assert.Equal("@01#LCE#La Trama No Esta Completa%", E("11", "LCE", "18|0"));
        }

        [Fact]
        public void CeGrabaElCuadreYCceLoEncuentra()
        {
            string f = Fecha(-5);
            string r = E("01", "CE", "U02|CE|" + f + "|500|18|0|0|0", "EST02", "U02");
            Assert.StartsWith("@00#CE#", r);
            Assert.Equal(r, E("11", "CCE", "U02|CE|" + f, "EST02", "U02"));
            Assert.Equal("@01#CE#No Pudo Leer La Entrega De Efectivo%", E("11", "CCE", "U02|CE|20200101000000", "EST02", "U02"));
            Assert.Equal("@01#CE#La Secuencia XX No Esta Definida En Esta Estacion %", E("01", "CE", "U02|XX|" + f + "|1|18|0|0|0", "EST02", "U02"));
            Assert.Equal("@01#CE#La Trama No Esta Completa%", E("01", "CE", "U02|CE|" + f, "EST02", "U02"));
        }

        [Fact]
        public void IcctGrabaElCambioDeTurnoYCicctLoEncuentra()
        {
            string f = Fecha(-3);
            Assert.Equal("@00#ICCT#Grabo El Cambio De Turno%", E("01", "ICCT", "U02|CE|" + f + "|300", "EST02", "U02"));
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
            string r = E("01", "IG", "U02|IG|" + f + "|GA|ENTREGA|C|60||", "EST02", "U02");
            Assert.StartsWith("@00#IG#", r);
            Assert.Equal(r, E("11", "CIG", "U02|IG|" + f, "EST02", "U02"));
            // it then delivers 50 of it back to the station, but not more than it holds
            Assert.StartsWith("@00#IG#", E("01", "IG", "U02|IG|IN|DEVUELVE|D|50||", "EST02", "U02"));
            Assert.Equal("@01#IG#El Responsable No Cuenta Con Balance Para Esta Transaccion%",
                E("01", "IG", "U02|IG|IN|DEVUELVE|D|99999||", "EST02", "U02"));
            Assert.Equal("@01#IG#La Trama No Esta Completa%", E("01", "IG", "U02|IG", "EST02", "U02"));
        }

        [Fact]
        public void RbcRecargaAlClienteYCrbcVigilaElMaximoDelDia()
        {
            string lcl = E("11", "LCL", "C001");
            Assert.StartsWith("@00#LCL#9201|C001|CLIENTE 01|", lcl);
            decimal antes = D(lcl.Split('|')[29]);
            Assert.StartsWith("@00#RBC#", E("01", "RBC", "C001|C001|E|200", "EST02", "U02"));
            Assert.Equal(antes + 200, D(E("11", "LCL", "C001").Split('|')[29]));
            Assert.Equal("@00#RCB#OK%", E("11", "CRBC", "C001|C001|" + Fecha(0), "EST02", "U02"));
            // 00GN allows 20000 a day
            Assert.StartsWith("@00#RBC#", E("01", "RBC", "C001|C001|E|20000", "EST02", "U02"));
            Assert.Equal("@01#RCB#Excede el Maximo Permitido por Dia%", E("11", "CRBC", "C001|C001|" + Fecha(0), "EST02", "U02"));
            Assert.Equal("@01#RBC#La Trama No Esta Completa%", E("01", "RBC", "C001|E|200", "EST02", "U02"));
        }

        [Fact]
        public void LbvDaLosBloquesDeValorDelGrupo()
        {
            Assert.Equal("@00#LBV#9000v|Q|LOT1|77||||20240101000000|20991231235959|5000.00|1000.00%", E("11", "LBV", ""));
        }

        [Fact]
        public void ElColectorVeLasVentasYElEfectivoDeSusEstaciones()
        {
            string s = "D2" + DateTime.Now.ToString("HHmmssfff");
            string[] a = Campos(C("CVR", "18|s|" + Hoy + "|0|0|0"));
            Assert.StartsWith("@00#IT#", E("01", "IT", "g|EST01|18|" + s + "|" + Hoy + "||ST|U01|GC1|20||20|0|0|||0|LOT1|0|$q|1|LOT1|42|0|20|1"));
            string[] b = Campos(C("CVR", "18|s|" + Hoy + "|0|0|0"));
            Assert.Equal(D(a[2]) + 20, D(b[2]));
            Assert.Equal("R01", b[b.Length - 1]);

            // CBPC and CBPCD: one record per station of COL01, EST01 first, with its commission (10%)
            string[] est = C("CBPC", "18|d|" + Hoy + "|0|0|0").TrimEnd('%').Split('#')[3].Split('$');
            Assert.Equal(2, est.Length);
            Assert.StartsWith("|EST01|" + b[2] + "|", est[0]);
            Assert.StartsWith("|EST02|", est[1]);
            Assert.StartsWith("@00#CBPCD#", C("CBPCD", "18|d|" + Hoy + "|0|0|0"));
            Assert.StartsWith("@00#CVD#", C("CVD", "18|s|" + Hoy + "|0|0|0"));

            // RREC: the cash EST02 handed to R01 today; RALV and REL list both stations
            string rrec = C("RREC", "18|" + Hoy + "|0|0|0");
            Assert.Matches("^@00#RREC#[^#]+#R01#EST01\\|.*\\$EST02\\|", rrec);
            Assert.Matches("^@00#RALV#[^#]+#R01#EST01\\|\\d+\\|[\\d.]+\\|.*\\$EST02\\|", C("RALV", "18|" + Hoy + "|0|0|0|%"));
            Assert.Matches("^@00#REL#[^#]+#R01#EST01\\|.*\\$EST02\\|", C("REL", "18|" + Hoy + "|0|0|0"));
            Assert.Equal("@01#CVR#La Trama No Esta Completa%", C("CVR", "18|s"));
        }
    }
}
