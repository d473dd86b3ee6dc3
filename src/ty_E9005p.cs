/*
 * Holds three strings, all starting empty, and one integer starting at zero.
 */
namespace TELVADEX
{
    public class ty_E9005p
    {

        public string estacion_9005p = "";
        public int dia_semana_9005p = 0;
        public string hora_inicio_9005p = "";
        public string hora_cierre_9005p = "";
    }
}
