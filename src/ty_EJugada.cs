/*
 * Holds one play line as public fields. The ten number slots start at -1 rather than 0, so a slot
 * never set can be told apart from one holding zero.
 */
namespace TELVADEX
{
    /// <summary>
    /// One play line of a ticket.
    /// </summary>
    public class ty_EJugada
    {
        public string tipo = "";
        public string loteria = "";
        public string clave = "";
        public int N01 = -1;
        public int N02 = -1;
        public int N03 = -1;
        public int N04 = -1;
        public int N05 = -1;
        public int N06 = -1;
        public int N07 = -1;
        public int N08 = -1;
        public int N09 = -1;
        public int N10 = -1;
        public decimal valor = 0;
        public decimal precio = 0;
        public string tipo_MoM = "";
        public string tipo_CPI = "";
        /// <summary>
        /// Premio through query_especial have the same names and types as the _9009ba fields of
        /// ty_ELoteria_CD, without the suffix.
        /// </summary>
        public int Premio = 0;
        public int NInicial = 0;
        public int NFinal = 0;
        public decimal apostado = 0;
        public decimal ganado = 0;
        public string query_especial = "";
    }
}
