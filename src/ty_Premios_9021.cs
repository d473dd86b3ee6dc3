
/*
 * Holds ten int premio fields numbered 01 to 10. As ints, unlike the decimal amounts in the other
 * classes, they carry no fractional part.
 */
namespace TELVADEX
{
    //FAR-TY_PREMIOS = PREMIOS LOTERIA
    public class ty_Premios_9021
    {
        /// <summary>
        /// Each starts at 0, and nothing checks range or order. There is no array to loop over, so
        /// each of the ten is set by name.
        /// </summary>
        public int premio_01_9021 = 0;
        public int premio_02_9021 = 0;
        public int premio_03_9021 = 0;
        public int premio_04_9021 = 0;
        public int premio_05_9021 = 0;
        public int premio_06_9021 = 0;
        public int premio_07_9021 = 0;
        public int premio_08_9021 = 0;
        public int premio_09_9021 = 0;
        public int premio_10_9021 = 0;
    }
}
