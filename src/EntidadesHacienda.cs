/*
 * Declares plain data holders with public fields and no methods: limits and settings in
 * ty_E9000wk, shift totals in E_CambioTurno, packages, and, nested under NL_Est_HA, the shapes
 * named for the InicioDia, Apuesta, Anulacion, PagoGanador, Ping, CierreSorteo and CierreDia
 * operations, plus records named by numeric suffixes. Every scalar field starts at a default:
 * strings empty, numbers 0 (two sorteo ints at -1), DateTimes at 1 January 1900, so a new object
 * carries no null strings. Nested object and list fields stay null, except E_Paqueticos.paquetes,
 * so whoever builds an object must assign them before it is serialized or walked. Nothing here
 * validates, converts or computes values.
 */
using System;
using System.Collections.Generic;
using System.Web;

/// <summary>
/// Descripción breve de ty_E9000wk
/// </summary>
namespace TELVADEX
{
    //Parametros de Juego
    public class ty_E9000wk
    {
        public string grupo_c_numero_9000wk = "";
        /// <summary>
        /// DateTime cannot be null, so 1 January 1900 is the unset value used throughout this file;
        /// code that needs to know whether a range was loaded has to compare against that date.
        /// </summary>
        public DateTime fecha_ini_9000wk = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000wk = new DateTime(1900, 1, 1);
        public string mensaje_9000wk = "";
        /// <summary>
        /// The amounts and limits below start at 0, so an object that was never filled reports 0
        /// for each of them, and any caller comparing a bet against them must decide what 0 means.
        /// </summary>
        public decimal minimo_valor_9000wk = 0;
        public int limpiar_seg_9000wk = 0;
        /// <summary>
        /// One decimal limit per jugada_max_ suffix; adding a new suffix means adding a field here
        /// and in whatever code fills these fields by name.
        /// </summary>
        public decimal jugada_max_qui_9000wk = 0;
        public decimal jugada_max_pal_9000wk = 0;
        public decimal jugada_max_tri_9000wk = 0;
        public decimal jugada_max_td_9000wk = 0;
        public decimal jugada_max_p3c_9000wk = 0;
        public decimal jugada_max_p3d_9000wk = 0;
        public decimal jugada_max_p4c_9000wk = 0;
        public decimal jugada_max_p4d_9000wk = 0;
        public decimal jugada_max_comb_9000wk = 0;
        public decimal jugada_max_pd_9000wk = 0;
        public decimal jugada_max_L04_9000wk = 0;
        public decimal jugada_max_L05_9000wk = 0;
        public decimal jugada_max_L06_9000wk = 0;
        public decimal jugada_max_L07_9000wk = 0;
        public decimal jugada_max_L08_9000wk = 0;
        public decimal jugada_max_s6_9000wk = 0;
        public decimal jugada_max_cc_9000wk = 0;
        public decimal jugada_max_jp_9000wk = 0;
        public decimal jugada_max_q_e_9000wk = 0;
        public decimal jugada_max_p_e_9000wk = 0;
        public decimal jugada_max_pd_e_9000wk = 0;
        public decimal jugada_max_t_e_9000wk = 0;
        public decimal jugada_max_td_e_9000wk = 0;
        public decimal jugada_max_b_e_9000wk = 0;
        public decimal jugada_max_s_e_9000wk = 0;
        public decimal jugada_max_bm_9000wk = 0;
        public decimal jugada_max_bc_9000wk = 0;
        public decimal jugada_max_bi_9000wk = 0;

        public string descr_9000 = "";
    }



    /// <summary>
    /// Holds decimal totals for one shift change plus an Error string; no total is derived from
    /// another here, so every sum or balance among them is computed by the code that fills the
    /// object.
    /// </summary>
    public class E_CambioTurno
    {
        public decimal total_gastos_hoy = 0;
        public decimal TicketVentaPagoHoy = 0;
        public decimal TicketPagosDelPeriodoEL = 0;
        public decimal TicketPagosDelPeriodoEO = 0;
        /// <summary>
        /// Counts such as Cantidad_PN, Cantidad_PO and Cantidad_TN are typed decimal like the
        /// amounts, so they mix with them in arithmetic without casts, and nothing stops a
        /// fractional value.
        /// </summary>
        public decimal Cantidad_PN = 0;
        public decimal Cantidad_PO = 0;
        public decimal total_ticket_venta_hoy = 0;
        public decimal ValorTPagadoDepositadoEL = 0;
        public decimal ValorTPagadoDepositadoEO = 0;
        public decimal ticket_x_pagar = 0;
        public decimal ticket_x_pagar_Hoy = 0;
        public decimal total_ingreso_sin_RecargaTel_Hoy = 0;
        public decimal total_recarga_Hoy = 0;
        public decimal total_boleto_Hoy = 0;
        public decimal total_tel_ps_Hoy = 0;
        public decimal total_electricidad_Hoy = 0;
        public decimal total_agua_Hoy = 0;
        public decimal total_cable_Hoy = 0;
        public decimal total_seguro_Hoy = 0;
        public decimal retiro_anticipado_hoy = 0;
        public decimal Valor_EnCaja = 0;
        public decimal total_ticket_Nulos = 0;
        public decimal Cantidad_TN = 0;
        public decimal balance_anterior = 0;
        public decimal Tckts_Depositados = 0;
        public decimal total_ganadores = 0;
        public decimal comision_rifero = 0;
        public decimal FondoCaja = 0;
        /// <summary>
        /// Stays empty unless something sets it; no other field of this class records a failure, so
        /// callers test this string to tell a filled result from a failed one.
        /// </summary>
        public string Error = "";
    }


    /// <summary>
    /// Groups E_Paquetico items under one cod; the list is created along with the object, so
    /// callers can Add without a null check, and an empty list means no packages were loaded.
    /// </summary>
    public class E_Paqueticos
    {
        public string cod = "";
        public List<E_Paquetico> paquetes = new List<E_Paquetico>();

    }

    //Clase Paquetico
    public class E_Paquetico
    {
        public string id = "";
        public string nombre = "";
        /// <summary>
        /// The price is kept as a string, so arithmetic on it needs parsing, and a blank value (the
        /// default) will not parse as a number.
        /// </summary>
        public string precio = "";
    }




    /// <summary>
    /// One record pairing compania, estacion and fecha with a ticket_x_pagar amount, the
    /// responsable value and a creation date; both dates start at the 1900 sentinel.
    /// </summary>
    public class E_reg9037a
    {
        public string compania_9037a = "";
        public string estacion_9037a = "";
        public DateTime fecha_9037a = new DateTime(1900, 1, 1);
        public decimal ticket_x_pagar_9037a = 0;
        public string responsable_9037a = "";
        public DateTime fecha_cre_9037a = new DateTime(1900, 1, 1);
    }

    /// <summary>
    /// Has no members of its own and serves only as an enclosing scope; the types nested inside are
    /// named from outside as NL_Est_HA.E_9017, NL_Est_HA.E_Apuesta_H and so on.
    /// </summary>
    public class NL_Est_HA
    {


        /// <summary>
        /// Record with the _9017 suffix that also carries descr_9005, descr_0005 and descr_0013,
        /// whose suffixes differ from the rest, plus creado_por/fecha_cre and modifi_por/fecha_mod
        /// pairs that start empty and at the 1900 date.
        /// </summary>
        public class E_9017
        {
            public string estacion_9017 = "";
            public string sec_pago_9017 = "";
            public string doc_pago_9017 = "";
            public DateTime fecha_9017 = new DateTime(1900, 1, 1);
            public string tipo_doc_9017 = "";
            public string status_9017 = "";
            public string sec_ticket_r_9017 = "";
            public string doc_ticket_r_9017 = "";
            public string descr_9017 = "";
            public decimal valor_ganado_9017 = 0;
            public string descr_9005 = "";
            public string descr_0005 = "";
            public string descr_0013 = "";
            public string estacion_r_9017 = "";
            public string creado_por_9017 = "";
            public DateTime fecha_cre_9017 = new DateTime(1900, 1, 1);
            public string modifi_por_9017 = "";
            public DateTime fecha_mod_9017 = new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Serial strings grouped by l, g and c letters for the anulado and pago cases, with base
        /// serial, serial_g and serial_c alongside; valor_g and pago_ISR_g are the only numeric
        /// fields.
        /// </summary>
        public class E_reg9013k
        {
            public string serial_9013k = "";
            public string statu_9013k = "";
            public string serial_g_9013k = "";
            public string serial_c_9013k = "";
            public decimal valor_g_9013k = 0;
            public string serial_anulado_l_9013k = "";
            public string serial_anulado_g_9013k = "";
            public string serial_anulado_c_9013k = "";
            public string serial_pago_l_9013k = "";
            public string serial_pago_g_9013k = "";
            public string serial_pago_c_9013k = "";
            public decimal pago_ISR_g_9013k = 0;
        }

        /// <summary>
        /// Same five fields as E_Peticion_IniDia_H, but DiaOperacion and FechaHoraSolicitud are
        /// strings here and DateTime there, so moving data between the two requires formatting or
        /// parsing dates.
        /// </summary>
        public class E_InicioDia_H
        {
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
        }
        public class E_Peticion_IniDia_H
        {
            public DateTime FechaHoraSolicitud = new DateTime(1900, 1, 1);
            public DateTime DiaOperacion = new DateTime(1900, 1, 1);
            public string TipoOperacion = "";
            public string CodigoOperacion = "";
            public string EstablecimientoID = "";
        }
        /// <summary>
        /// Peticion starts null and must be assigned before it is dereferenced; FechaHoraRespuesta
        /// is a DateTime here while most other response classes in this file keep it as a string.
        /// </summary>
        public class E_Respuesta_IniDia_H
        {
            public E_Peticion_IniDia_H Peticion;
            public string CodigoValidacionOffline = "";
            public string Estado = "";
            public DateTime FechaHoraRespuesta = new DateTime(1900, 1, 1);
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
        }

        public class E_Jugador_H
        {
            public string TipoDocumento = "";
            public string NumeroDocumento = "";
        }
        public class E_Juego_H
        {
            public string TipoJugadaID = "";
            public string Codigo = "";
            public decimal Monto = 0;
            public string Jugada = "";
        }
        /// <summary>
        /// Juego starts null, not as an empty list, so code that adds entries or iterates must
        /// create or null-check it first.
        /// </summary>
        public class E_Detalle_H
        {
            public List<E_Juego_H> Juego;
        }
        public class E_DesgloseOperacion_H
        {
            public E_Detalle_H Detalle;
            public string NoTicket = "";
            public string Fecha = "";
        }
        /// <summary>
        /// UsaCuenta is a bool here but a string in E_Peticion_H and E_ApuestaFueraLinea_H, so
        /// copying between these classes needs an explicit conversion.
        /// </summary>
        public class E_Apuesta_H
        {
            public E_Jugador_H Jugador;
            public E_DesgloseOperacion_H DesgloseOperacion;
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string LocalID = "";
            public int TerminalID = 0;
            public bool UsaCuenta = false;
            public decimal MontoOperacion = 0;
            /// <summary>
            /// Nothing in this file computes this value; it is carried by the Apuesta, Anulacion,
            /// PagoGanador, ApuestaFueraLinea and CierreSorteo shapes and must be set by the code
            /// that builds them.
            /// </summary>
            public string NumeroAutentificacionCalculado = "";
        }



        public class E_JugadorBalance_H
        {
            /// <summary>
            /// BalanceInical, BalanceActual and MontoDebitado are independent fields; no rule here
            /// ties the current balance to the initial balance minus the debited amount.
            /// </summary>
            public decimal BalanceInical = 0;
            public decimal BalanceActual = 0;
            public decimal MontoDebitado = 0;
        }
        public class E_Peticion_H
        {
            public E_Jugador_H Jugador;
            public E_DesgloseOperacion_H DesgloseOperacion;
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string TipoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string LocalID = "";
            public int TerminalID = 0;
            public decimal MontoOperacion = 0;
            public string UsaCuenta = "";
        }
        public class E_Respuesta_Apuesta_H
        {
            public E_JugadorBalance_H JugadorBalance;
            public E_Peticion_H Peticion;
            public string TipoAutentificacion = "";
            public string NumeroAutentificacion = "";
            /// <summary>
            /// Explicitly null rather than an empty array, so readers must null-check before taking
            /// Length or iterating.
            /// </summary>
            public string[] SorteosNoDisponible = null;
            public string FechaHoraRespuesta = "";
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
        }



        /// <summary>
        /// The two Referencia fields hold another operation's identifiers; the name spells
        /// Autenticacion here but Autentificacion elsewhere, and renaming either changes the name
        /// under which a name-based serializer writes it.
        /// </summary>
        public class E_Anulacion_H
        {
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string NumeroAutenticacionReferencia = "";
            public string CodigoOperacionReferencia = "";
            public string CodigoRazonAnulacion = "";
            public decimal MontoOperacion = 0;
            public string LocalID = "";
            public int TerminalID = 0;
            public string NumeroAutentificacionCalculado = "";
        }

        public class E_Peticion_ResAnu_H
        {
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string NumeroAutenticacionReferencia = "";
            public string CodigoOperacionReferencia = "";
            public string CodigoRazonAnulacion = "";
            public decimal MontoOperacion = 0;
            public string FechaHoraSolicitud = "";
            public string DiaOperacion = "";
            public string LocalID = "";
            public int TerminalID = 0;
            public string TipoOperacion = "";
        }
        public class E_Respuesta_Anula_H
        {
            public E_Peticion_ResAnu_H Peticion;
            public string NumeroAutentificacion = "";
            public string TipoAutentificacion = "";
            public string FechaHoraRespuesta = "";
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
        }


        /// <summary>
        /// Unlike E_Juego_H, each entry carries both MontoApostado and MontoPagado; nothing here
        /// relates one to the other.
        /// </summary>
        public class E_JuegoPago_H
        {
            public string TipoJugadaID = "";
            public string Codigo = "";
            public decimal MontoApostado = 0;
            public decimal MontoPagado = 0;
            public string Jugada = "";
        }
        public class E_DetallePago_H
        {
            public List<E_JuegoPago_H> Juego;
        }
        public class E_DesglosePago_H
        {
            public E_DetallePago_H Detalle;
            public string NoTicket = "";
            public string Fecha = "";
        }
        public class E_PagoGanador_H
        {
            public E_DesglosePago_H DesglosePago;
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string LocalID = "";
            public int TerminalID = 0;
            public string NumeroAutenticacionReferencia = "";
            public string CodigoOperacionReferencia = "";
            public decimal MontoOperacion = 0;
            public string NumeroAutentificacionCalculado = "";
        }
        public class E_Peticion_ResPago_H
        {
            public E_Jugador_H Jugador;
            public E_DesglosePago_H DesglosePago;
            public string LocalID = "";
            public int TerminalID = 0;
            public string NumeroAutenticacionReferencia = "";
            public string CodigoOperacionReferencia = "";
            public decimal MontoOperacion = 0;
        }
        /// <summary>
        /// The operation header fields (TipoOperacion, CodigoOperacion, DiaOperacion and others)
        /// sit on the response itself because E_Peticion_ResPago_H lacks them; MontoISR is a
        /// separate amount next to the Peticion's MontoOperacion.
        /// </summary>
        public class E_Respuesta_PagoGana_H
        {
            public E_Peticion_ResPago_H Peticion;
            public decimal MontoISR = 0;
            public string TipoAutentificacion = "";
            public string NumeroAutentificacion = "";
            public string FechaHoraRespuesta = "";
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
            public string FechaHoraSolicitud = "";
            public string DiaOperacion = "";
            public string TipoOperacion = "";
            public string CodigoOperacion = "";
            public string EstablecimientoID = "";
        }


        public class E_Ping_H
        {
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string FechaHoraSolicitud = "";
        }
        /// <summary>
        /// Holds the same four strings as E_Ping_H in a different order; field order does not
        /// matter to code that copies them by name.
        /// </summary>
        public class E_Peticion_Ping_H
        {
            public string CodigoOperacion = "";
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string FechaHoraSolicitud = "";
        }
        public class E_Respuesta_Ping_H
        {
            public E_Peticion_Ping_H Peticion;
            public string Autentificacion = "";
            public string Ping = "";
            public string FechaHoraRespuesta = "";
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
        }





        public class E_DesglosesTotales_H
        {
            public string Jugada = "";
            public int CantidadApuestas = 0;
            public decimal Monto = 0;
        }
        /// <summary>
        /// The totals are not checked against the list: for entries with CantidadApuestas 3 and 5
        /// and Monto 10 and 20, matching totals would be 8 and 30, but this class accepts any
        /// values, and DesglosesTotales starts null.
        /// </summary>
        public class E_CierreSorteo_H
        {
            public List<E_DesglosesTotales_H> DesglosesTotales;
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string IdentificadorJuegoDeAzar = "";
            public string FechaCierre = "";
            public int CantidadTotalOperacionesExitosas = 0;
            public decimal MontoTotalApuestas = 0;
        }

        public class E_DesgloseTotalesCierreDia_H
        {
            public string Tipo = "";
            public int CantidadOperaciones = 0;
            public decimal MontoOperaciones = 0;
        }
        /// <summary>
        /// Same pattern as E_CierreSorteo_H for the day: CantidadTotalOperacionesExitosas and
        /// MontoTotalOperaciones are set independently of the DesgloseTotalesCierreDia entries,
        /// which start null.
        /// </summary>
        public class E_CierreDia_H
        {
            public List<E_DesgloseTotalesCierreDia_H> DesgloseTotalesCierreDia;
            public string TipoOperacion = "";
            public string EstablecimientoID = "";
            public string CodigoOperacion = "";
            public string DiaOperacion = "";
            public string FechaHoraSolicitud = "";
            public string DiaDeCierre = "";
            public int CantidadTotalOperacionesExitosas = 0;
            public decimal MontoTotalOperaciones = 0;
        }

        public class E_Peticion_CS_H
        {
            public List<E_DesglosesTotales_H> DesglosesTotales;
            public string FechaCierre = "";
            public string IdentificadorJuegoDeAzar = "";
            public int CantidadTotalOperacionesExitosas = 0;
            public decimal MontoTotalApuestas = 0;
            public string NumeroAutentificacionCalculado = "";
        }
        /// <summary>
        /// FechaHoraRespuesta is a DateTime here; NumeroAutentificacionCalculado appears both on
        /// the response and inside its Peticion, and both copies must be set if both are read.
        /// </summary>
        public class E_Respuesta_CierreSorteo_H
        {
            public E_Peticion_CS_H Peticion;
            public string NumeroAutentificacionCalculado = "";
            public string NumeroAutentificacion = "";
            public string Estado = "";
            public DateTime FechaHoraRespuesta = new DateTime(1900, 1, 1);
            public string CodigoRespuesta = "";
            public string MensajeRespuesta = "";
        }

        /// <summary>
        /// Has every field of E_Peticion_H plus NumeroAutentificacionCalculado, but the two classes
        /// are unrelated types, so converting one into the other means copying field by field.
        /// </summary>
        public class E_ApuestaFueraLinea_H
        {
            public E_Jugador_H Jugador;
            public E_DesgloseOperacion_H DesgloseOperacion;
            public string EstablecimientoID = "";
            public string DiaOperacion = "";
            public string TipoOperacion = "";
            public string FechaHoraSolicitud = "";
            public string LocalID = "";
            public int TerminalID = 0;
            public string UsaCuenta = "";
            public decimal MontoOperacion = 0;
            public string CodigoOperacion = "";
            public string NumeroAutentificacionCalculado = "";
        }


        public class E_Globales_13GN
        {
            public string grupo_h_13GN = "";
            public string jugada_qjm_13GN = "";
            public string jugada_h_13GN = "";
        }

        /// <summary>
        /// Pairs a grupo value with its grupo_h counterpart, both stored under the 9007b suffix.
        /// </summary>
        public class E_Grupo_L_H
        {
            public string grupo_9007b = "";
            public string grupo_h_9007b = "";
        }


        public class E_CS_Faltan_H
        {
            /// <summary>
            /// Defaults to -1 rather than 0, so an unassigned sorteo differs from 0; E_reg9020a
            /// follows the same convention.
            /// </summary>
            public int sorteo_9021 = -1;
            public string loteria_9021 = "";
            public DateTime fecha_9021 = new DateTime(1900, 1, 1);
        }
        /// <summary>
        /// Carries the sorteo, loteria and fecha key of E_CS_Faltan_H plus two serials and one
        /// cantidad/valor pair.
        /// </summary>
        public class E_reg9020a
        {
            public string grupo_9020a = "";
            public int sorteo_9020a = -1;
            public string loteria_9020a = "";
            public DateTime fecha_9020a = new DateTime(1900, 1, 1);
            public string serial_l_9020a = "";
            public string serial_g_9020a = "";
            public int cantidad_9020a = 0;
            public decimal valor_9020a = 0;
        }


        public class E_CD_Faltan_H
        {
            public DateTime fecha_9020b = new DateTime(1900, 1, 1);
        }
        /// <summary>
        /// Eight int count and decimal amount pairs, one per prefix (a, n, p, fc, mc, mv, mp, mb),
        /// each with the same shape as one E_DesgloseTotalesCierreDia_H entry; all start at 0.
        /// </summary>
        public class E_reg9020b
        {
            public DateTime fecha_9020b = new DateTime(1900, 1, 1);
            public string serial_l_9020b = "";
            public string serial_g_9020b = "";
            public int a_cantidad_9020b = 0;
            public decimal a_valor_9020b = 0;
            public int n_cantidad_9020b = 0;
            public decimal n_valor_9020b = 0;
            public int p_cantidad_9020b = 0;
            public decimal p_valor_9020b = 0;
            public int fc_cantidad_9020b = 0;
            public decimal fc_valor_9020b = 0;
            public int mc_cantidad_9020b = 0;
            public decimal mc_valor_9020b = 0;
            public int mv_cantidad_9020b = 0;
            public decimal mv_valor_9020b = 0;
            public int mp_cantidad_9020b = 0;
            public decimal mp_valor_9020b = 0;
            public int mb_cantidad_9020b = 0;
            public decimal mb_valor_9020b = 0;
        }



        /// <summary>
        /// Record with a motivo and a free-text comentario for one estacion, sec_ticket and
        /// doc_ticket, stamped with creado_por and a fecha_cre that starts at the 1900 sentinel.
        /// </summary>
        public class E_reg9010a
        {
            public string estacion_9010a = "";
            public string sec_ticket_9010a = "";
            public string doc_ticket_9010a = "";
            public string motivo_9010a = "";
            public string comentario_9010a = "";
            public string creado_por_9010a = "";
            public DateTime fecha_cre_9010a = new DateTime(1900, 1, 1);
        }




    }
}
