/*
 * Holds one pay table in three groups, chance, dchance and tchance, each with its own decimal
 * precio field followed by its pay fields; strings start empty and decimals at zero.
 */
namespace TELVADEX
{
    public class ty_E9008h
    {

        public string grupo_pre_pago_9008h = "";
        public string grupo_9008h = "";

        public string statu_9008h = "";

        public decimal precio_chance_9008h = 0;
        public decimal paga_chance_1p_9008h = 0;
        public decimal paga_chance_2p_9008h = 0;
        public decimal paga_chance_3p_9008h = 0;
        public decimal paga_chance_4p_9008h = 0;
        public decimal paga_chance_5p_9008h = 0;

        public decimal precio_dchance_9008h = 0;
        /// <summary>
        /// Ten fields, one per pair drawn from 1 to 5; each suffix lists its two digits in
        /// ascending order, so the pair 4 and 2 is paga_dchance_24.
        /// </summary>
        public decimal paga_dchance_12_9008h = 0;
        public decimal paga_dchance_13_9008h = 0;
        public decimal paga_dchance_14_9008h = 0;
        public decimal paga_dchance_15_9008h = 0;
        public decimal paga_dchance_23_9008h = 0;
        public decimal paga_dchance_24_9008h = 0;
        public decimal paga_dchance_25_9008h = 0;
        public decimal paga_dchance_34_9008h = 0;
        public decimal paga_dchance_35_9008h = 0;
        public decimal paga_dchance_45_9008h = 0;


        public decimal precio_tchance_9008h = 0;
        /// <summary>
        /// Ten fields, one per triple drawn from 1 to 5, digits ascending, so 5, 1 and 3 map to
        /// paga_tchance_135.
        /// </summary>
        public decimal paga_tchance_123_9008h = 0;
        public decimal paga_tchance_124_9008h = 0;
        public decimal paga_tchance_125_9008h = 0;
        public decimal paga_tchance_134_9008h = 0;
        public decimal paga_tchance_135_9008h = 0;
        public decimal paga_tchance_145_9008h = 0;
        public decimal paga_tchance_234_9008h = 0;
        public decimal paga_tchance_235_9008h = 0;
        public decimal paga_tchance_245_9008h = 0;
        public decimal paga_tchance_345_9008h = 0;

        public string descr_9007b = "";
        public string descr_9008 = "";
    }
}
