/*
 * Wraps a list of E_Sorteo with response code and description strings.
 */
using System;
using System.Collections.Generic;

namespace TELVADEX
{
    public class E_Sorteos
    {

        /// <summary>
        /// This is not initialized, so it stays null until assigned, and adding to it before then
        /// throws.
        /// </summary>
        public List<E_Sorteo> Sorteos;
        public String CodResp = "";
        public String DescResp = "";

    }
}
