namespace TELVADEX
{
    /// <summary>
    /// A reply type (9403) with its logging flags.
    /// </summary>
    public class E_reg9403
    {
        public string tipo_repu_9403 = "";
        public string descr_9403 = "";
        public string usa_bitacora_9403 = "";
        public string usa_transa_9403 = "";
    }
}
