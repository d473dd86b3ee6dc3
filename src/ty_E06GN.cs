/*
 * Holds one integer starting at zero and two strings starting empty.
 */
namespace TELVADEX
{
    public class ty_EGlobales_06GN
    {

        public int dia_semana_06GN = 0;
        public string hora_inicio_06GN = "";
        public string hora_cierre_06GN = "";
    }
}
