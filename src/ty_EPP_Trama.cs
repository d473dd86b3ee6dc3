/*
 * Wraps a ty_EPP_Cliente and a ty_EPP_Factura list with four strings.
 */
using System.Collections.Generic;

namespace TELVADEX
{
    public class ty_EPP_Trama
    {

        /// <summary>
        /// Neither this nor facturas has an initializer, so both are null until assigned.
        /// </summary>
        public ty_EPP_Cliente Cliente;
        public List<ty_EPP_Factura> facturas;
        
        public string cod = "";
        public string msg = "";

        public string fact_pendientes = "";

        public string total_pagar = "";
    }
}
