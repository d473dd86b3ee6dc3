using System;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>The Lib_BELRELOR members a job's result rests on, with the rules their callers rely on.</summary>
    public class LibTests
    {
        private readonly Lib_BELRELOR lib = new Lib_BELRELOR();

        [Fact]
        public void Codificaciones()
        {
            // A frame's user and password are encoded with the key in its date field, and the
            // server (IniciaConection_*) decodes them with that key: the round trip gives them back,
            // another key does not (so a frame with a wrong key fails the password check).
            string u = lib.Codifica_PWD_P("U01", "37");
            Assert.Matches("^[0-9A-F]{12}$", u);
            Assert.Equal("U01", lib.Decodifica_PWD_P(u, "37"));
            Assert.Equal("1234", lib.Decodifica_PWD_P(lib.Codifica_PWD_P("1234", "140709"), "140709"));
            Assert.NotEqual("U01", lib.Decodifica_PWD_P(u, "38"));
            Assert.Equal("", lib.Decodifica_PWD_P("ZZ#1", "37"));
            // A consortium's stored password (password_a_01GN with key_a_01GN, as seeded for C02)
            // decodes to the plain one it is re-encoded from when the request is sent.
            Assert.Equal("1234", lib.Decodifica_Esp_P("007C0069007E006B", "K7"));
        }

        [Fact]
        public void NumerosDeJugada()
        {
            // A group that starts at 1 plays 1..100 and writes 100 as "00"; one that starts at 0 plays 0..99.
            Assert.Equal(100, lib.LLeva_int_pasa_cero_a("00", 100, 1));
            Assert.Equal(0, lib.LLeva_int_pasa_cero_a("00", 100, 0));
            Assert.Equal(7, lib.LLeva_int_pasa_cero_a("07", 100, 1));
            // stored numbers come back as played (CNL_DB.DetalleTicketDia builds the winning play this way)
            Assert.Equal("00", lib.Pasa_Max_a_Cero(100, 100, 1, "00"));
            Assert.Equal("07", lib.Pasa_Max_a_Cero(7, 100, 1, "00"));
            Assert.Equal("0", lib.Pasa_Max_a_Cero(10, 10, 1, "0"));
            Assert.Equal("00", lib.Pasa_Max_a_Cero(lib.LLeva_int_pasa_cero_a("00", 100, 1), 100, 1, "00"));
            Assert.Equal("00", lib.cambia_de_cien_a_cero_S(100, 1));
            Assert.Equal("09", lib.cambia_de_cien_a_cero_S(9, 1));
            Assert.Equal("7", lib.Pasa_UnDigito(7));
            // direct combinations: the sign and the parity of the key, and their opposite sides
            Assert.Equal("+", lib.busca_MoM("+P"));
            Assert.Equal("P", lib.busca_PoI("+P"));
            Assert.Equal("I", lib.busca_PoI("-i"));
            Assert.Equal("", lib.busca_MoM("P"));
            Assert.Equal("+", lib.busca_Contrario("-", "-", "+"));
            Assert.Equal("-", lib.busca_Contrario("+", "-", "+"));
            Assert.Equal("I", lib.busca_Contrario("P", "P", "I"));
            Assert.Equal("", lib.busca_Contrario("", "-", "+"));
        }

        [Fact]
        public void Fechas()
        {
            DateTime a = new DateTime(2024, 5, 10, 14, 30, 0), b = a.AddSeconds(900);
            // the size of a gap whatever the order (clock drift, reply time), the signed one (seconds
            // to the next draw) and the elapsed time from a start (the payment's time limit)
            Assert.Equal(900, lib.Dif_En_Fecha(a, b, "S"));
            Assert.Equal(900, lib.Dif_En_Fecha(b, a, "S"));
            Assert.Equal(15, lib.Dif_En_Fecha(a, b, "M"));
            Assert.Equal(6, lib.Dif_En_Fecha(new DateTime(2024, 5, 1), new DateTime(2024, 5, 7), "D"));
            Assert.Equal(900, lib.Dif_En_Fecha_Dir(b, a, "S"));
            Assert.Equal(-900, lib.Dif_En_Fecha_Dir(a, b, "S"));
            Assert.Equal(900, lib.Dif_En_Fecha_Fin_Ini(a, b, "S"));
            // the play date against the server date, by day only: earlier < 0 (refused), same day 0, later > 0
            Assert.True(lib.Compara_Fecha_Parte(a, a.AddDays(-1), "F") < 0);
            Assert.Equal(0, lib.Compara_Fecha_Parte(a, a.Date.AddHours(23), "F"));
            Assert.True(lib.Compara_Fecha_Parte(a, a.AddDays(1), "F") > 0);
            // weekdays as the rows store them, Sunday = 1 .. Saturday = 7, and days forward to a draw day
            Assert.Equal(1, lib.Busca_DiaSemana(new DateTime(2024, 5, 12)));
            Assert.Equal(6, lib.Busca_DiaSemana(a));
            Assert.Equal(3, lib.DifDiaSemana(2, 6));
            Assert.Equal(0, lib.DifDiaSemana(6, 6));
            Assert.Equal(new DateTime(2024, 5, 10), lib.Busca_Fecha_DeString("20240510", "ymd"));
            Assert.Equal(new DateTime(1900, 1, 1), lib.Busca_Fecha_DeString("2024-5-x", "ymd"));
            DateTime ini = DateTime.MinValue, fin = DateTime.MinValue;
            lib.Busca_Fecha_IF(a, ref ini, ref fin);
            Assert.Equal(new DateTime(2024, 5, 10), ini);
            Assert.Equal(new DateTime(2024, 5, 10, 23, 59, 59), fin);
        }

        [Fact]
        public void LecturaDeNumeros()
        {
            // the frames' fields: a bad or empty field reads as 0 / false, never throws
            Assert.Equal(41, lib.val_qui_I("41"));
            Assert.Equal(0, lib.val_qui_I("4x"));
            Assert.Equal(0, lib.val_qui_I(""));
            Assert.Equal(0.65m, lib.val_qui_D(".65"));
            Assert.Equal(10.5m, lib.val_qui_D("10.50"));
            Assert.Equal(0m, lib.val_qui_D("abc"));
            Assert.Equal(123456789012L, lib.val_qui_L("123456789012"));
            Assert.Equal(0L, lib.val_qui_L("1-2"));
            Assert.True(lib.val_qui_B("X"));
            Assert.True(lib.val_qui_B(" x "));
            Assert.False(lib.val_qui_B(""));
            Assert.False(lib.val_qui_B("N"));
        }
    }
}
