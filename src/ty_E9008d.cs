/*
 * Holds grupo and statu strings, a decimal valor_jugada, an apuestas string and ten decimal pay
 * fields, 01n to 10n, plus cero_num.
 */
namespace TELVADEX
{
    public class ty_E9008d
    {

        public string grupo_9008d = "";
        public string statu_9008d = "";
        public decimal valor_jugada_9008d = 0;
        public string apuestas_9008d = "";
        public decimal paga_01n_9008d = 0;
        public decimal paga_02n_9008d = 0;
        public decimal paga_03n_9008d = 0;
        public decimal paga_04n_9008d = 0;
        public decimal paga_05n_9008d = 0;
        public decimal paga_06n_9008d = 0;
        public decimal paga_07n_9008d = 0;
        public decimal paga_08n_9008d = 0;
        public decimal paga_09n_9008d = 0;
        public decimal paga_10n_9008d = 0;
        public decimal cero_num_9008d = 0;

        /// <summary>
        /// Named with the 9007b suffix, as in the sibling types.
        /// </summary>
        public string descr_9007b = "";
    }
}
