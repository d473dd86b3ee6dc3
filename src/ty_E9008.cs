namespace TELVADEX
{
    public class ty_E9008
    {

        /// <summary>
        /// Prepayment group with description and status, all strings.
        /// </summary>
        public string grupo_pre_pago_9008 = "";
        public string descr_9008 = "";
        public string statu_9008 = "";
    }
}
