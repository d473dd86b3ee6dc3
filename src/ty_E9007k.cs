using System;

namespace TELVADEX
{
    public class ty_E9007k
    {

        public string grupo_9007k = "";
        public int n_sorteo_9007k = 0;
        public string activo_9007k = "";
        /// <summary>
        /// Draw record for a group; the date defaults to 1900-01-01 while unloaded.
        /// </summary>
        public DateTime fecha_9007k = new DateTime(1900, 1, 1);
    }
}
