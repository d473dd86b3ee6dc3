/*
 * Holds one provider data package row (9224q): its identifier, description, status, value,
 * currency and creator, with empty texts, a zero value and a 1900 date by default.
 */
using System;

namespace TELVADEX
{
    /// <summary>
    /// A data package of a provider (9224q).
    /// </summary>
    public class E_reg9224q
    {
        public string compania_9224q = "";
        public string proveedor_9224q = "";
        public string paquetico_9224q = "";
        public string descr_9224q = "";
        public string statu_9224q = "";
        public decimal valor_9224q = 0;
        public string moneda_9224q = "";
        public string creado_por_9224q = "";
        public DateTime fecha_cre_9224q = new DateTime(1900, 1, 1);
    }
}
