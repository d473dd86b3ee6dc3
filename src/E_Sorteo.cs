/*
 * Describes one draw with text identifiers, a number, a date, hour text and a decimal acumulado.
 * Only numerosorteo starts at -1 rather than 0.
 */
using System;

namespace TELVADEX
{
    public class E_Sorteo
    {
        public String id = "";
        public String codigo = "";
        public String descripcion = "";
        public int numerosorteo = -1;
        public DateTime fechasorteo = new DateTime(1900, 1, 1);
        public String horasorteo = "";
        public decimal acumulado = 0;
    }
}
