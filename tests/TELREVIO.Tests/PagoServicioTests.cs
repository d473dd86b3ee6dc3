/*
 * Tests service payments and top-ups end to end: a sale through the provider services, the reply
 * to the station, and the rows left in the database. Paga builds a PS or PSE frame whose data
 * carries its own sale serial, separate from the frame serial, so CRT, CPS and CUR can later find
 * the sale by that serial. Lee sends command "11" queries. Audita sets the audit stamp that PS
 * checks, so each test that pays calls it first, and Valor reads or writes single database values.
 * Settings that tests change, such as ALTICE's status or the audit stamp, are put back inside the
 * same test for the others.
 */
using System;
using System.Configuration;
using System.Threading;
using Npgsql;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>
    /// Group F: service payments and top-ups (PS, PSE, CRT, LCP, CPS, CUR, LTR, LPPQ, LTE, LTD) through the
    /// provider stand-ins of stubs/proveedores (MIDAS :8091, LN :8092, UTD :8093), which the run starts.
    /// Products of db/60_pagos.sql: CLARO (top-up, MIDAS), AGUA (bill, MIDAS), ALTICE (top-up, UTD),
    /// EDENORTE (bill, UTD). An account starting with "9" is one the providers refuse.
    /// </summary>
    public class PagoServicioTests : Prueba
    {
        /// <summary>
        /// Counter appended to every serial; Interlocked keeps increments from parallel callers
        /// distinct. A serial looks like S + yyMMddHHmmssfff + the counter padded to three digits,
        /// for example S240501101530123007.
        /// </summary>
        private static int ww_N;

        /// <summary>A sale's or frame's serial: unique (the stand-ins outlive a run; the resend check refuses a repeated frame serial).</summary>
        private static string Serial() => "S" + DateTime.Now.ToString("yyMMddHHmmssfff") + Interlocked.Increment(ref ww_N).ToString("000");

        /// <summary>The audit service's stamp, ii_Minutos ago (PS refuses when it is over 10 minutes old).</summary>
        private static void Audita(int ii_Minutos)
        {
            using (var c = new NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                // No where clause, so every row of reg9224z gets the stamp of now minus @m
                // minutes; for example, Audita(11) dates it 11 minutes back.
                var q = new NpgsqlCommand("update reg9224z set ult_fecha_9224z = getdate() - @m * interval '1 minute'", c);
                q.Parameters.AddWithValue("m", ii_Minutos);
                q.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row. It
        /// is also used for an update, whose result is not read.
        /// </summary>
        private static object Valor(string ii_Sql)
        {
            using (var c = new NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                return new NpgsqlCommand(ii_Sql, c).ExecuteScalar();
            }
        }

        /// <summary>
        /// The sale serial goes inside the data while the frame carries a new Serial(), so the sale
        /// can be looked up by the serial given here.
        /// </summary>
        private static string Paga(string serial, string prov, string cuenta, string monto, string tipo = "PS", string cliente = "") =>
            Envia(Trama("01", tipo, serial + "|" + prov + "|" + cuenta + "|" + monto + "|" + tipo + "|" + cliente, serial: Serial()));

        private static string Lee(string tipo, string data) => Envia(Trama("11", tipo, data, serial: Serial()));

        /// <summary>The authorization the provider gave, out of "@00#PS#aut%".</summary>
        private static string Autorizacion(string r)
        {
            Assert.Matches("^@00#PS#[0-9]+%$", r);
            // Drops the seven characters of "@00#PS#" and the closing '%': "@00#PS#12345%" yields
            // "12345".
            return r.Substring(7, r.Length - 8);
        }

        [Fact]
        public void PsRecargaMidasYPagoUtdSeGrabanYSeEncuentran()
        {
            // Sets a fresh audit stamp first, since PS refuses when the stamp is over 10 minutes
            // old.
            Audita(0);
            string s1 = Serial(), s2 = Serial();
            string a1 = Autorizacion(Paga(s1, "CLARO", "8095551234", "150"));
            string a2 = Autorizacion(Paga(s2, "EDENORTE", "123456", "250.50"));

            // Both a top-up and a bill payment answer CRT with "No Disponible" under RT.
            Assert.Equal("@00#RT#No Disponible%", Lee("CRT", s1));
            Assert.Equal("@00#RT#No Disponible%", Lee("CRT", s2));
            // CPS gives back the same authorization that PS returned for that sale.
            Assert.Equal("@00#OK#" + a1 + "%", Lee("CPS", s1));
            Assert.Equal("@00#OK#" + a2 + "%", Lee("CPS", s2));

            string cur = Lee("CUR", "");
            string hoy = DateTime.Now.ToString("dd/MM/yyyy");
            Assert.StartsWith("@00#R10#9223|SS|", cur);
            // CUR lists today's 9223 records: the bill as type PS, "PAGO DE SERVICIOS", and the
            // top-up as RT, "RECARGAS", with amounts shown to two decimals (150 becomes 150.00).
            Assert.Contains("|" + hoy + "|PS|X|EDENORTE|123456|250.50|PAGO DE SERVICIOS$9223|SR|", cur);
            Assert.Contains("|" + hoy + "|RT|X|CLARO|8095551234|150.00|RECARGAS", cur);
            Assert.Contains("RECARGA CLARO|8095551234|150.00", Lee("LTR", "1|0|0|0"));
        }

        [Fact]
        public void PsPagadoConElBalanceDelClienteLoDescuenta()
        {
            // C001 pays a top-up out of its balance (Data's sixth field): refused while it is short, charged once topped up
            Audita(0);
            // The balance is field 29 of LCL's reply, parsed with the invariant culture so that
            // '.' is always the decimal point.
            Func<decimal> balance = () => decimal.Parse(Lee("LCL", "C001").Split('|')[29], System.Globalization.CultureInfo.InvariantCulture);
            decimal antes = balance();
            // Asking one more than the balance is refused with @28, and the message quotes the
            // current balance.
            Assert.Equal("@28#IT#El Balance De Este Cliente Solo Es De " + antes + " %", Paga(Serial(), "CLARO", "8095551234", (antes + 1).ToString(), cliente: "C001"));
            // RBC credits C001 with 100, sent from station EST02.
            Assert.StartsWith("@00#RBC#", Envia(Trama("01", "RBC", "C001|C001|E|100", "EST02", "U02", serial: Serial())));
            Autorizacion(Paga(Serial(), "CLARO", "8095551234", "60", cliente: "C001"));
            // Net change of +40: +100 from RBC and -60 from the top-up; a balance of 20 ends at
            // 60.
            Assert.Equal(antes + 40, balance());
        }

        [Fact]
        public void Db33DeUtdAvisaALasEstaciones()
        {
            // UTD's stand-in answers DB33 to a contract starting with 33: ALTICE is inactivated and its notice queued for every station
            Envia(Trama("01", "PMS", DateTime.Now.ToString("yyyyMMddHHmmss"), serial: Serial()));
            Audita(0);
            // A contract starting with 33 makes UTD's answer refuse the sale.
            Assert.StartsWith("@01#PS#", Paga(Serial(), "ALTICE", "3300000001", "100"));
            // Puts ALTICE back on sale, since the refused sale left it inactive.
            Valor("update reg9224a set statu_9224a = 'A' where proveedor_9224a = 'ALTICE'");   // on sale again for the other tests
            // The default station's next LMA ends with the AV notice about ALTICE.
            Assert.EndsWith("|AV|POR EL MOMENTO, NO VENDER RECARGA DE ALTICE RECARGA%", Lee("LMA", ""));
            // Three distinct stations have an AV message queued.
            Assert.Equal(3L, Valor("select count(distinct estacion_9005m) from reg9005m where tipo_msg_9005m = 'AV'"));
        }

        [Fact]
        public void PseDaElReciboDelProveedor()
        {
            Audita(0);
            string r = Paga(Serial(), "CLARO", "8095550001", "75", "PSE");
            // After '$', PSE appends the provider's receipt lines joined by '|', with the empty
            // ones kept.
            Assert.Matches("^@00#PS#[0-9]+\\$CLARO DOMINICANA\\|Recarga sin comision\\|Saldo disponible al instante\\|\\|\\|\\|\\|\\|%$", r);
        }

        [Fact]
        public void ElProveedorQueRehusaDaSuError()
        {
            Audita(0);
            string s1 = Serial(), s2 = Serial();
            // The provider's own error frame comes back nested inside the PS message, which is why
            // the reply ends in "%%".
            Assert.Equal("@01#PS#@05#Intentelo De Nuevo, Cuenta O Contrato No Existe 9095551234%%", Paga(s1, "CLARO", "9095551234", "100"));
            Assert.Equal("@01#PS#@12#Contrato No Existe 900001#%%", Paga(s2, "EDENORTE", "900001", "100"));
            // Once a sale is refused, CRT reports a provider error for its serial.
            Assert.Equal("@01#RT#Error En El Proveedor%", Lee("CRT", s1));
            Assert.Equal("@01#RT#Error En El Proveedor%", Lee("CRT", s2));
            // LCP passes the provider's own code (@05) and text through as the reply.
            Assert.Equal("@05#LCP#Contrato No Existe 9001%", Lee("LCP", "AGUA|9001"));
        }

        [Fact]
        public void PsRehusaTramaMontoProveedorLimiteYAuditoria()
        {
            Audita(0);
            // Four fields instead of six is refused as incomplete before anything else is checked.
            Assert.Equal("@01#PS#La Trama No Esta Completa%", Envia(Trama("01", "PS", "S1|CLARO|809|10", serial: Serial())));
            Assert.Equal("@01#PS#El Monto De La Transaccion Debe Ser Mayor Que Cero%", Paga(Serial(), "CLARO", "8095551234", "0"));
            // The unknown provider's name is appended to the message with no space.
            Assert.Equal("@01#PS#Este Proveedor No Esta DisponibleNOHAY%", Paga(Serial(), "NOHAY", "8095551234", "10"));
            // 25000 passes the station's daily sales limit, and the message goes on with the
            // excess.
            Assert.StartsWith("@01#PS#En Esta Estacion, Con Esta Transaccion, Excede La Venta Del Dia En: ", Paga(Serial(), "CLARO", "8095551234", "25000"));
            Audita(11);
            // With the stamp 11 minutes old, PS is refused on the audit.
            Assert.Equal("@01#PS#La Auditoria No Esta Trabajando %", Paga(Serial(), "CLARO", "8095551234", "10"));
            // Restores a fresh stamp for the checks that follow.
            Audita(0);
            Assert.Equal("@01#RT#No Ejecuto Esta Recarga %", Lee("CRT", "NOEXISTE"));
            Assert.Equal("@01#PS#No Se Ejecuto Esta Transaccion, Trate De Nuevo %", Lee("CPS", "NOEXISTE"));
        }

        [Fact]
        public void LcpDaElContratoYSusFacturas()
        {
            // contract 123457: digits sum 22, last 7 -> 2 bills of 500.00 and 525.00 (stand-in's rule)
            string r = Lee("LCP", "AGUA|123457");
            // The data is provider|contract. The header holds an id of EST0 plus 12 digits, the
            // holder, the contract, 2 bills and a total of 1025.00 (500.00 + 525.00); after '^'
            // comes the first bill, F12345701, of 500.00.
            Assert.Matches("^@00#LCP#EST0[0-9]{12}\\|TITULAR\\|123457\\|2\\|1025.00\\^[0-9]{8}\\|[0-9]{8}\\|F12345701\\|500.00\\|250.00\\|500.00\\|0.00\\|0.00\\$", r);
            Assert.Contains("|TITULAR|654321|2|", Lee("LCP", "EDENORTE|654321"));
        }

        [Fact]
        public void LppqDaLosPaqueticosDelProveedor()
        {
            string r = Lee("LPPQ", "CLARO|8095550000");
            // Packages are listed as provider|code|description|price|currency, one record after
            // another.
            Assert.Matches("^@00#LPPQ#CLARO\\|CLARO-1\\|1GB 1 DIAS\\|[0-9.]+\\|RD\\$CLARO\\|CLARO-7\\|3GB 7 DIAS\\|[0-9.]+\\|RD\\$CLARO\\|CLARO-30\\|", r);
            Assert.StartsWith("@00#LPPQ#ALTICE|C3-1|1GB 1 DIAS|", Lee("LPPQ", "ALTICE|8095550000"));
            // A provider without packages (AGUA) is refused.
            Assert.Equal("@01#LPPQ#No Encontro Paqueticos%", Lee("LPPQ", "AGUA|8095550000"));
        }

        [Fact]
        public void LteYLtdDanTiposDePagoYDeDocumento()
        {
            // Each LTE record sits between '$' marks; CLARO's row gives its limits 10.00 to
            // 5000.00 and its type RT.
            Assert.Contains("$9224a|CLARO|CLARO RECARGA|10.00|5000.00|10|RT|RT|Recarga Claro|A$", Lee("LTE", ""));
            // LTD by group PS lists the document types PS and RT; an unknown group (ZZ) is
            // refused.
            Assert.Equal("@00#LTD#0013|PS|PAGO DE SERVICIO|PS|PS|D$0013|RT|RECARGA TELEFONICA|PS|PS|D%", Lee("LTD", "PS"));
            Assert.Equal("@01#LTD#No Existen TipoDoc, Activa Para Este Dia%", Lee("LTD", "ZZ"));
        }

        [Fact]
        public void ElArranqueCargaPaqueticosYTokenDeLn()
        {
            // Sends one frame first, then checks the rows the loading at startup leaves: three
            // CLARO packages and an LN token whose draw is above 4000.
            Lee("LTD", "PS");
            Assert.Equal(3L, Valor("select count(*) from reg9224q where proveedor_9224q = 'CLARO' and paquetico_9224q like 'CLARO-%'"));
            Assert.True((int)Valor("select sorteo_9500d from reg9500d where prov_servicio_9500d = 'LN' and token_9500d <> ''") > 4000);
        }

        [Fact]
        public void PsBilleteLnSeVendeSiElSorteoEsElConfiguradoYRehusaOtraCantidad()
        {
            Audita(0);
            string s1 = Serial(), s2 = Serial();
            // Sells a ticket of the provider LOTNAC with "1" in the account field.
            string r = Paga(s1, "LOTNAC", "1", "100");
            // the ticket LN gave (reg9223b), of the draw configured in reg9229a, dated with that draw's day
            string q = " from reg9229a where proveedor_9229a = 'LOTNAC'";
            // Builds the ticket as draw-boleto-ticket-control, from the 9223b row of this sale
            // serial.
            string billete = (string)Valor("select no_sorteo_9223b || '-' || boleto_9223b || '-' || no_ticket_9223b || '-' || numero_control_9223b from reg9223b where serial_9223b = '" + s1 + "'");
            Assert.StartsWith(Valor("select sorteo_9229a" + q) + "-", billete);
            // The PS reply is that ticket followed by the configured draw's date as DD/MM/YYYY.
            Assert.Equal("@00#PS#" + billete + "-" + Valor("select to_char(fecha_9229a, 'DD/MM/YYYY')" + q) + "%", r);
            Assert.StartsWith("@00#PS#" + billete + "$LOTERIA NACIONAL|Billete al portador|Sorteo No. ", Lee("CPS", s1));
            // CUR lists this sale first, under its document number from reg9223.
            Assert.StartsWith("@00#R10#9223|SS|" + Valor("select doc_ps_9223 from reg9223 where serial_9223 = '" + s1 + "'") + "|"
                              + DateTime.Now.ToString("dd/MM/yyyy") + "|PS|X|LOTNAC|1|100.00|PAGO DE SERVICIOS$", Lee("CUR", ""));

            // Any value other than 1 is refused by the provider, and its error is nested in the
            // reply.
            Assert.Equal("@01#PS#@02#Debe Digitar Uno En El Boleto%%", Paga(s2, "LOTNAC", "2", "100"));
            // After that refusal, CRT reports a provider error.
            Assert.Equal("@01#RT#Error En El Proveedor%", Lee("CRT", s2));
        }
    }
}
