namespace TELVADEX
{
    /// <summary>
    /// Current draw and jackpot of a lottery group.
    /// </summary>
    public class ty_ESorteoAcumulado
    {
        public string grupo_9007 = "";
        public int sorteo_9021 = 0;
        public decimal acumulado_act_9008e = 0;
    }
}
