namespace TELVADEX
{
    /// <summary>
    /// A request type (9401).
    /// </summary>
    public class E_reg9401
    {
        public string tipo_peti_9401 = "";
    }
}
