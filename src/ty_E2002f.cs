/*
 * Holds three string fields, each starting empty; nothing here checks their content.
 */
namespace TELVADEX
{
    public class ty_E2002f
    {

        public string clasifica_2002f = "";
        public string descr_2002f = "";
        public string statu_2002f = "";

    }

}
