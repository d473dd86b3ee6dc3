namespace TELVADEX
{
    /// <summary>
    /// A lottery group (9007b) with its description.
    /// </summary>
    public class ty_EGrupoLot_Esp
    {
        public string grupo_9007b = "";
        public string descr_9007b = "";
    }
}
