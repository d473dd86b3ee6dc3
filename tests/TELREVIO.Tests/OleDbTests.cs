using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using TELVADEX;
using Xunit;

namespace TELREVIO.Tests
{
    /// <summary>The OLE DB stand-in (stubs/OleDb over Npgsql), through the project's own methods.</summary>
    public class OleDbTests : Prueba
    {
        private static object Sql(string texto)
        {
            using (var c = new NpgsqlConnection(CNL_DB.MyConnectionString_PG_01))
            {
                c.Open();
                return new NpgsqlCommand(texto, c).ExecuteScalar();
            }
        }

        [Fact]
        public void OdbYPgLeenLasMismasFilas()
        {
            var db = new CNL_DB();
            // "LGlobales_01GN 'WELRATEC'" (OLE DB) and "select * from LGlobales_01GN('WELRATEC')" (Npgsql)
            Func<List<ty_EGlobales_01GN>, string[]> filas = l => l.Select(g => g.consorcio_a_01GN + "|" + g.gbanca_a_01GN + "|"
                + g.estacion_a_01GN + "|" + g.password_a_01GN + "|" + g.c_aprobar_puerto_01GN).OrderBy(s => s).ToArray();
            var odb = db.Lee_Globales_01GN_odb_pg("odb");
            Assert.Contains("C01|18|EST01||8080", filas(odb));
            Assert.Equal(filas(db.Lee_Globales_01GN_odb_pg("pg")), filas(odb));

            // "exec LLotDelDiaGru_Local ?,<dia>" (a "?" and a bare number) against the typed Npgsql call
            var g00 = db.Lee_Globales_00GN_odb_pg("odb", false);
            var l07 = db.Lee_Globales_07GN_odb_pg("odb");
            // (the lotteries of another consortium are left out: pg asks that consortium for the draw, odb uses its cache)
            Func<List<ty_ELoteria>, string[]> lots = l => l.Where(x => x.loteria_9007 != "" && x.consorcio_a_9007b == "")
                .Select(x => x.loteria_9007 + "|" + x.grupo_9007 + "|" + x.dia_semana_9007 + "|" + x.hora_inicio_9007 + "|"
                + x.hora_cierre_9007 + "|" + x.numeros_max_9007 + "|" + x.sorteo_9021).OrderBy(s => s).ToArray();
            var lo = lots(db.Lee_Loteria_Del_Dia_Local_odb(g00, odb, l07, new List<E_Sorteo>(), DateTime.Now));
            Assert.Contains(lo, s => s.StartsWith("LOT1|GR1|" + ((int)DateTime.Now.DayOfWeek + 1) + "|"));
            Assert.Equal(lots(db.Lee_Loteria_Del_Dia_Local_pg(g00, odb, DateTime.Now)), lo);
        }

        [Fact]
        public void TransaccionConfirmadaYDeshecha()
        {
            // A ticket of EST01; Inserta_9018 marks it (update reg9011) and records its deposit (I9018,
            // dated out of the periods other tests read) in one transaction, then advances sequence SD.
            Sql("insert into reg9011 (compania_9011, estacion_9011, sec_ticket_9011, doc_ticket_9011, statu_9011) values ('WELRATEC', 'EST01', 'OL', '1', 'A')");
            var db = new CNL_DB();
            long sec = 0; string tipo = "";
            Assert.True(db.Lee_Sec_Est_E("EST01", "SD", ref sec, ref tipo));
            var dep = new ty_9018 { estacion_9018 = "EST01", sec_depo_9018 = "SD", doc_depo_9018 = (sec + 1).ToString(), fecha_9018 = new DateTime(2020, 1, 2),
                                    tipo_doc_9018 = tipo, status_9018 = "A", sec_ticket_9018 = "OL", doc_ticket_9018 = "1", valor_ganado_9018 = 25m };
            Func<object> statu = () => Sql("select statu_9011 from reg9011 where estacion_9011 = 'EST01' and sec_ticket_9011 = 'OL'");

            // committed: both writes are there, and the sequence moved on
            Assert.Equal("", db.Inserta_9018(dep, "U01", "A", "a"));
            Assert.Equal("D", statu());
            Assert.Equal(25m, Sql("select valor_ganado_9018 from reg9018 where sec_ticket_9018 = 'OL'"));
            long sec2 = 0;
            db.Lee_Sec_Est_E("EST01", "SD", ref sec2, ref tipo);
            Assert.Equal(sec + 1, sec2);

            // rolled back: the update ("R") runs, the same deposit again fails on the unique index,
            // and the caller's Rollback undoes the update; the reply is SQL Server's text
            string r = db.Inserta_9018(dep, "U01", "B", "a");
            Assert.StartsWith("Cannot insert duplicate key row in object dbo.reg9018 with unique index reg9018_insert_key", r);
            Assert.Equal("D", statu());
            Assert.Equal(1L, Sql("select count(*) from reg9018 where sec_ticket_9018 = 'OL'"));
        }

        [Fact]
        public void ErrorSqlLlegaAlCatchDelLlamador()
        {
            var db = new CNL_DB();
            // Inserta_9013w takes SQL Server's "insert ... duplicate" text as "already marked" ("")
            Assert.Equal("", db.Inserta_9013w("OLE1", "F"));
            Assert.Equal("", db.Inserta_9013w("OLE1", "F"));
            Assert.Equal(1L, Sql("select count(*) from reg9013w where serial_9013w = 'OLE1'"));

            // any other error ends in the caller's catch: a number PostgreSQL cannot convert, as SQL
            // Server cannot, makes Esc_sec_estacion_next roll back and answer false
            long antes = 0, despues = 0; string tipo = "";
            db.Lee_Sec_Est_E("EST02", "SD", ref antes, ref tipo);
            Assert.False(db.Esc_sec_estacion_next("EST02", "SD", "x"));
            db.Lee_Sec_Est_E("EST02", "SD", ref despues, ref tipo);
            Assert.Equal(antes, despues);
        }

        [Fact]
        public void ConexionesSinCerrarVuelvenAlPool()
        {
            // leeNumGanadoresXGrupo returns "No Existen Premios";
            // more such frames than the pool and the server allow, then one more, all read
            string data = "LOT1|" + DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
            int max = int.Parse((string)Sql("show max_connections"));
            for (int i = 0; i <= max + 1; i++)
                Assert.Equal("@02#LNGG#No Existen Premios%", Envia(Trama("11", "LNGG", data)));
        }
    }
}
