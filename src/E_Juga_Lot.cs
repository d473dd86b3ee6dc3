/*
 * Pairs a jugada string with a loteria string, both starting empty.
 */
using System;

namespace TELVADEX
{
    public class E_Juga_Lot
    {
        public String jugada = "";
        public String loteria = "";
    }
}
