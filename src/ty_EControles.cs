namespace TELVADEX
{
    /// <summary>
    /// Maximum amounts per play type read for a ticket line.
    /// </summary>
    public class ty_EControles
    {
        public int NL = 0;
        public decimal Max_011 = 0;
        public decimal Max_021 = 0;
        public decimal Max_031 = 0;
        public decimal Max_041 = 0;
        public decimal Max_042 = 0;
        public decimal Max_051 = 0;
        public decimal Max_052 = 0;
        public decimal Max_061 = 0;
        public decimal Max_071 = 0;
        public decimal Max_072 = 0;
    }
}
