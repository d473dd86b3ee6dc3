/*
 * Holds two views of a station record. ty_EReg0201_E carries access data and a date, and
 * ty_EReg0201_C carries per-service connection settings. Both are plain fields with defaults.
 */
using System;

namespace TELVADEX
{
    /// <summary>
    /// Access of a station (0201): its user and password and the v/a values kept for each module
    /// (ticket, service payment, insurance, article, cash).
    /// </summary>
    public class ty_EReg0201_E
    {
        public string compania_0201 = "";
        public string usuario_0201 = "";
        public string password_0201 = "";
        public string estacion_0201 = "";
        /// <summary>
        /// The v/a values come in five pairs, vticket/aticket through veefectivo/aeefectivo, all
        /// text that starts empty.
        /// </summary>
        public string vticket_0201 = "";
        public string aticket_0201 = "";
        public string vpago_servicio_0201 = "";
        public string apago_servicio_0201 = "";
        public string vseguro_0201 = "";
        public string aseguro_0201 = "";
        public string varticulo_0201 = "";
        public string aarticulo_0201 = "";
        public string veefectivo_0201 = "";
        public string aeefectivo_0201 = "";
        /// <summary>
        /// ufecha starts at a fixed early date, as in ty_EEstacion and ty_EReg0202_E, rather than
        /// at DateTime.MinValue.
        /// </summary>
        public DateTime ufecha_0201 = new DateTime(1900, 1, 1);
        public string Data = "";
        public string mac_address_0201 = "";
    }

    /// <summary>
    /// Connection settings of a station (0201) for each service.
    /// </summary>
    public class ty_EReg0201_C
    {
        /// <summary>
        /// Five services (nl, rt, va, sg, bt) each get ip, port, url and net_tipo, all strings, so
        /// a port needs converting before it can be used as a number.
        /// </summary>
        public string nl_ip_0201 = "";
        public string nl_port_0201 = "";
        public string nl_url_0201 = "";
        public string nl_net_tipo_0201 = "";
        public string rt_ip_0201 = "";
        public string rt_port_0201 = "";
        public string rt_url_0201 = "";
        public string rt_net_tipo_0201 = "";
        public string va_ip_0201 = "";
        public string va_port_0201 = "";
        public string va_url_0201 = "";
        public string va_net_tipo_0201 = "";
        public string sg_ip_0201 = "";
        public string sg_port_0201 = "";
        public string sg_url_0201 = "";
        public string sg_net_tipo_0201 = "";
        public string bt_ip_0201 = "";
        public string bt_port_0201 = "";
        public string bt_url_0201 = "";
        public string bt_net_tipo_0201 = "";
    }
}
