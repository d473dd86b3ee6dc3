namespace TELVADEX
{
    /// <summary>
    /// One detail row of a ticket: the procedure to run and its values.
    /// </summary>
    public class ty_EESQL
    {
        public int NL = 0;
        public string Registro = "";
        public string PStore = "";
        public string Data = "";
        public string Data_F = "";
    }
}
