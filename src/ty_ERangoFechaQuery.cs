/*
 * Holds date and hour bounds as separate strings next to query and where text, with no code that
 * ties them together.
 */
using System;

namespace TELVADEX
{
    public class ty_ERangoFechaQuery
    {
        public String fecha_ini = "";
        public String fecha_fin = "";
        public String hora_ini = "";
        public String hora_fin = "";
        public String query = "";
        public String where = "";
    }
}
