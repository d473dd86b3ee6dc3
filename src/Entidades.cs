/*
 * Plain field-only classes with no methods, split into request-side types that repeat cmd, tipo,
 * estacion, usuario and passwd and response-side types that each carry CodResp and DError. Every
 * string field starts as an empty or digit string and every number as zero, so a new object holds
 * no null except E_QRespuesta_LNG.LNumGan. No class derives from another, so shared fields are
 * copied in each class and a change to one copy does not reach the others.
 */
using System;

namespace TELVADEX
{
    /// <summary>
    /// Has the five common leading fields plus key and seri_dia; no class below derives from it, so
    /// editing it leaves the other classes unchanged.
    /// </summary>
    public class E_Base
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String key = "";
        public String seri_dia = "";
    }
    /// <summary>
    /// Uses respuesta and descr_respu with empty defaults, unlike the E_QRespuesta_* classes whose
    /// CodResp starts at "-1".
    /// </summary>
    public class E_Respuesta
    {
        public String respuesta = "";
        public String descr_respu = "";
    }
    #region ---------------------------------------------- ENTIDADES

    public class E_IT
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        public String seriallocal = "";
        public String grupolot = "";
        public decimal valor = 0;
        /// <summary>
        /// Starts as an empty list rather than null, so entries can be added at once and an
        /// instance with no entries still exposes a non-null jugadas.
        /// </summary>
        public System.Collections.Generic.List<E_jugada> jugadas = new System.Collections.Generic.List<E_jugada>();
    }
    public class E_jugada
    {
        public String tj = "";
        public int nl = 0;
        public String jugada = "";
        public decimal valor = 0;
    }
    /// <summary>
    /// Its int and decimal fields all start at zero, so a zero here can mean either unset or a real
    /// zero.
    /// </summary>
    public class ty_ELotWork
    {
        public String TJGrupoImp = "";
        public String LGrupoImp = "";
        public String Grupo = "";
        public String Loteria = "";
        public String NLoteria_PP = "";
        public int DLot_Num_Sorteo = 0;
        public decimal Acumulado = 0;
        public int Sorteo = 0;
        public int DiaSorteo = 0;
        public int SorteoEjecudado = 0;
    }
    public class E_CIT
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        public String seriallocal = "";
    }
    public class E_AT
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        public String seriallocal = "";
    }
    public class E_PT
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        public String seriallocal = "";
    }
    /// <summary>
    /// Carries only the five common fields with no serialdia, while E_QRespuesta_LSD has a
    /// SerialDia field.
    /// </summary>
    public class E_LSD
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
    }
    public class E_NG
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        /// <summary>
        /// The date is kept as a string, so no format is enforced here; whatever the caller puts in
        /// is what is held.
        /// </summary>
        public String fecha = "";
    }
    public class E_NGG
    {
        public String cmd = "";
        public String tipo = "";
        public String estacion = "";
        public String usuario = "";
        public String passwd = "";
        public String serialdia = "";
        /// <summary>
        /// Same fields as E_NG plus grupolot, inserted before fecha.
        /// </summary>
        public String grupolot = "";
        public String fecha = "";
    }
    #endregion
    #region ------------------------------------ ENTIDADES RESPUESTAS
    public class E_QRespuesta_LNG
    {
        /// <summary>
        /// The only field in the file left null, so code using a fresh instance must assign a list
        /// before adding or check for null before reading.
        /// </summary>
        public System.Collections.Generic.List<E_NumGan> LNumGan;
        /// <summary>
        /// Every E_QRespuesta_* class starts CodResp at "-1", so an instance never filled in
        /// reports "-1" rather than an empty code.
        /// </summary>
        public String CodResp = "-1";
        public String DError = "";
    }
    public class E_NumGan
    {
        public String orden = "";
        public String loteria = "";
        public String descr = "";
        public String sorteo = "";
        public String NumGan_G = "";
    }
    public class E_QRespuesta_E2
    {
        public String CodResp = "-1";
        public String DError = "";
    }
    public class E_QRespuesta_LSD
    {
        public String CodResp = "-1";
        public String DError = "";
        public String SerialDia = "";
    }
    public class E_QRespuesta_IT
    {
        public String CodResp = "-1";
        public String DError = "";
        public String SerialEsp = "";
        public String Documento = "";
        public String FechaAct = "";
        public String FechaJuego = "";
        /// <summary>
        /// NSorteo and Descuento are strings defaulting to "0", so any arithmetic on them needs a
        /// parse step first.
        /// </summary>
        public String NSorteo = "0";
        public String Descuento = "0";
    }
    public class E_QRespuesta_LGS
    {
        public String CodResp = "-1";
        public String DError = "";
        public String Estacion = "";
        public String Documento = "";
        /// <summary>
        /// ValorGano and Impuesto are strings defaulting to "0", the same pattern used by
        /// E_QRespuesta_LPT and by valor and ValorReal in the AT and PT responses.
        /// </summary>
        public String ValorGano = "0";
        public String Impuesto = "0";
        public String Statu = "";
        public String FechaTicket = "";
    }
    public class E_QRespuesta_AT
    {
        public String CodResp = "-1";
        public String DError = "";
        public String valor = "0";
    }
    public class E_QRespuesta_PT
    {
        public String CodResp = "-1";
        public String DError = "";
        public String ValorReal = "0";
        public String serialPago = "";
        public String GrupoLot = "";
    }
    public class E_QRespuesta_LPT
    {
        public String CodResp = "-1";
        public String DError = "";
        public String ValorGano = "0";
        public String Impuesto = "0";
        public String GrupoLot = "";
    }
    #endregion
}
