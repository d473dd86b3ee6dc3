/*
 * Holds one record: grupo and statu strings, a decimal valor_jugada, an apuestas string and
 * sixteen decimal pay fields in two parallel sets of eight, 01n to 08n and 01e to 08e.
 */
namespace TELVADEX
{
    public class ty_E9008a
    {

        public string grupo_9008a = "";
        public string statu_9008a = "";
        public decimal valor_jugada_9008a = 0;
        public string apuestas_9008a = "";
        public decimal paga_01n_9008a = 0;
        public decimal paga_02n_9008a = 0;
        public decimal paga_03n_9008a = 0;
        public decimal paga_04n_9008a = 0;
        public decimal paga_05n_9008a = 0;
        public decimal paga_06n_9008a = 0;
        public decimal paga_07n_9008a = 0;
        public decimal paga_08n_9008a = 0;
        public decimal paga_01e_9008a = 0;
        public decimal paga_02e_9008a = 0;
        public decimal paga_03e_9008a = 0;
        public decimal paga_04e_9008a = 0;
        public decimal paga_05e_9008a = 0;
        public decimal paga_06e_9008a = 0;
        public decimal paga_07e_9008a = 0;
        public decimal paga_08e_9008a = 0;

        /// <summary>
        /// Carries the 9007b suffix, not 9008a, so it follows the other type's naming.
        /// </summary>
        public string descr_9007b = "";
    }
}
