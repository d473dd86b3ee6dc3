using System;

namespace TELVADEX
{
    /// <summary>
    /// Date and number of the previous draw of a lottery group.
    /// </summary>
    public class ty_EFechaSorteoAnte
    {
        public string grupo_9007 = "";
        public DateTime fecha_9021 = new DateTime(1900, 1, 1);
        public int sorteo_9021 = 0;
    }
}
