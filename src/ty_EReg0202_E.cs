/*
 * Holds one responsible user's access record. Everything is text except ufecha, whose default
 * matches ufecha_0201, and two fields carry 9001d suffixes.
 */
using System;

namespace TELVADEX
{
    /// <summary>
    /// Access of a user responsible for stations (0202).
    /// </summary>
    public class ty_EReg0202_E
    {
        public string compania_0202 = "";
        public string usuario_0202 = "";
        public string password_0202 = "";
        public string responsable_0202 = "";
        public string activa_auto_0202 = "";
        public DateTime ufecha_0202 = new DateTime(1900, 1, 1);
        public string nombre_9001d = "";
        public string statu_9001d = "";
    }
}
