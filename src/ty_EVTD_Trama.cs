/*
 * Holds an integer id, a float monto, a 1900-defaulted date, an integer estado and two strings.
 */
using System;

namespace TELVADEX
{
    public class ty_EVTD_Trama
    {

        public int id = 0;
        public float monto = 0;
        public DateTime fecha = new DateTime(1900, 1, 1);
        public int estado = 0;
        public string x_id = "";
        public string aut_cod = "";

    }
}
