using System;

namespace TELVADEX
{
    /// <summary>
    /// Daily serial of a consortium (9047b).
    /// </summary>
    public class E_Reg9047b
    {
        public string consorcio_9047b = "";
        public string serial_9047b = "";
        public DateTime fecha_9047b = new DateTime(1900, 1, 1);
    }
}
