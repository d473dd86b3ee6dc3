/*
 * Carries one ticket's working data as public mutable fields: text fields start empty, dates start
 * at 1 January 1900 and flags start false.
 */
using System;

namespace TELVADEX
{
    public class E_ITicket_OC
    {
        public DateTime Fecha = new DateTime(1900, 1, 1);

        public int GBanca = 0;

        public string trama_New = "";
        public string trama_C = "";

        public string Serial = "";
        public string Serial_Esp = "";

        public string Usuario = "";
        public string Estacion = "";

        public string sec_ticket = "";
        public string Documento = "";

        public string sec_comirifero = "";
        
        public DateTime Fecha_Juego_D = new DateTime(1900, 1, 1);
        public string Fecha_act = "";

        /// <summary>
        /// Starts at -1, unlike the other integer field here, which starts at 0.
        /// </summary>
        public int NSorteo = -1;
        public string grupo_c_numero = "";

        public bool if_Necesita_Autorizacion = false;

        public bool if_Borra_9013y = false;
    }
}
