/*
 * Holds two strings, a decimal valor_jugada, five decimal pay fields and a description string.
 */
namespace TELVADEX
{
    public class ty_E9008g
    {

        public string grupo_9008g = "";
        public string statu_9008g = "";
        public decimal valor_jugada_9008g = 0;
        /// <summary>
        /// Decimal here, while the sibling types store apuestas as a string.
        /// </summary>
        public decimal apuestas_9008g = 0;
        public decimal paga_01n_9008g = 0;
        public decimal paga_02n_9008g = 0;
        public decimal paga_03n_9008g = 0;
        public decimal paga_04n_9008g = 0;
        public decimal paga_05n_9008g = 0;
        public string descr_9007b = "";
    }
}
