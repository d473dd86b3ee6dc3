/*
 * Holds four strings, motivo_anula, descr, grupo and statu, all starting empty, with no checks on
 * their content.
 */
using System;

namespace TELVADEX
{
    //FAR-E9206 = MOVIMIENTOS ANULADOS CON RAZON 
    public class ty_E9206
    {
        public String motivo_anula_9206 = "";
        public String descr_9206 = "";
        public String grupo_9206 = "";
        public String statu_9206 = "";
    }
}
