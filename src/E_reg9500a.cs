/*
 * Holds two hour strings, both empty until a caller sets them.
 */
namespace TELVADEX
{
    public class E_reg9500a
    {

        public string hora_i_9500a = "";
        public string hora_f_9500a = "";
    }
}
