/*
 * Holds a cod string and a transac list that starts null.
 */
using System.Collections.Generic;

namespace TELVADEX
{
    public class ty_EVT_Trama
    {

        public List<ty_EVTD_Trama> transac;

        public string cod = "";

    }
}
