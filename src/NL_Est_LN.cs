/*
 * Declares plain data classes, nested in NL_Est_LN, that hold response envelopes and flat records,
 * with no behaviour beyond empty constructors. Most envelopes pair a numeric codigo, often with a
 * message, with nested header and detail objects for raffles, ticket invoices, prize payments,
 * ticket queries and cancellations. The XML-named allocation and award classes each have flat
 * counterparts suffixed 9224s, 9224sa, 9224t and 9224ta, and two further records are suffixed
 * 9223b and 9223c. Strings start empty, numbers start at zero, dates start at 1 January 1900, and
 * every list or nested object stays null until assigned, except E_LEncabeTicket_LN.Data.
 */
using System;
using System.Collections.Generic;

namespace TELVADEX
{
    /// <summary>
    /// The outer class has no fields or logic of its own and only groups the nested classes, so
    /// code outside it names them through NL_Est_LN.
    /// </summary>
    public class NL_Est_LN
    {
        public NL_Est_LN() { }

        /// <summary>
        /// Same shape as E_RespuestaGen_M except that the message field is lower-case mensaje here
        /// and Mensaje there, so the two are not interchangeable where fields are matched by exact
        /// name.
        /// </summary>
        public class E_RespuestaGen
        {
            public Int64 codigo = 0;
            public string mensaje = "";

            public E_RespuestaGen() { }
        }

        public class E_RespuestaGen_M
        {
            public Int64 codigo = 0;
            public string Mensaje = "";

            public E_RespuestaGen_M() { }
        }

        public class E_Token_LN
        {
            public Int64 codigo = 0;
            public string token = "";
            public Int64 f_inicio = 0;
            public Int64 f_final = 0;
            public Int64 cant_minutos = 0;
            /// <summary>
            /// data has no initializer and is null until a caller assigns it, so code that iterates
            /// it must check for null first.
            /// </summary>
            public List<E_TDetalle_LN> data;

            public E_Token_LN() { }
        }

        public class E_TDetalle_LN
        {
            public string UserName = "";

            public E_TDetalle_LN() { }
        }

        public class E_Sorteo_LN
        {
            public Int64 codigo = 0;
            public List<E_SDetalle_LN> data;

            public E_Sorteo_LN() { }
        }

        public class E_SDetalle_LN
        {
            public Int64 no_sorteo = 0;
            public string descripcion = "";
            /// <summary>
            /// Prices are strings here, so any arithmetic on them needs parsing first, unlike the
            /// Decimal money fields of E_PDetBoleto_LN.
            /// </summary>
            public string precio_b = "";
            public string precio_s = "";
            public string precio_f = "";
            public string logo_cab = "";
            public string logo_pie = "";
            public string logo_pin = "";

            public E_SDetalle_LN() { }
        }

        public class E_LEncabeTicket_LN
        {
            public Int64 Codigo = 0;
            /// <summary>
            /// Data starts as an empty list, unlike the other list fields in this file, so an
            /// unfilled instance has Count 0 rather than a null list.
            /// </summary>
            public List<Datum> Data = new List<Datum>();
            public E_LEncabeTicket_LN() { }
        }

        public class Datum
        {
            public Int64 no_sorteo = 0;
            public string Descripcion = "";
            public string PrimerPremio = "";
            public string SegundoPremio = "";
            public string TercerPremio = "";
            public string PremioEspecial1 = "";
            public string PremioEspecial2 = "";
            public string precio_b = "";
            public string precio_s = "";
            public string precio_f = "";
            public string logo_cab = "";
            public string logo_pie = "";
            /// <summary>
            /// logo_pin is Int64 here, while E_SDetalle_LN declares a field of the same name as
            /// string.
            /// </summary>
            public Int64 logo_pin = 0;
            public string fecha_cierre_sorteo = "";

            public Datum() { }
        }

        public class E_Boleto_LN
        {
            /// <summary>
            /// Both lists are null until assigned, so an instance that only has codigo and Mensaje
            /// set still carries null for them.
            /// </summary>
            public List<E_BCabFactura_LN> cab_factura;
            public List<E_BDetFactura_LN> det_factura;
            public Int64 codigo = 0;
            public string Mensaje = "";

            public E_Boleto_LN() { }
        }

        public class E_BCabFactura_LN
        {
            public Int64 no_trans = 0;
            public string proveedor = "";
            public string facturador = "";
            public string cod_facturador = "";
            public string nombre_sorteo = "";
            public Int64 tipo_sorteo = 0;
            public string total_factura = "";
            public Int64 no_sorteo = 0;
            public string cod_transaccion = "";
            public string f_pago = "";


            public E_BCabFactura_LN() { }
        }

        public class E_BDetFactura_LN
        {
            public string no_ticket = "";
            public string boleto = "";
            public string numero_control = "";
            public Int64 fracc_desde = 0;
            public Int64 fracc_hasta = 0;
            public Int64 cant_fracc = 0;
            public string precio_fraccion = "";
            public string codigo_barra = "";

            public E_BDetFactura_LN() { }
        }

        public class E_PBoleto_LN
        {
            /// <summary>
            /// The payment header is a single object while the details are a list, and both are
            /// null by default.
            /// </summary>
            public E_PCabBoleto_LN cab_pago;
            public List<E_PDetBoleto_LN> det_pago;
            public Int64 codigo = 0;
            public string Mensaje = "";

            public E_PBoleto_LN() { }
        }

        public class E_PCabBoleto_LN
        {
            public string cod_trans = "";
            public Int64 sorteo = 0;
            public string descripcio_sorteo = "";
            public string boleto = "";

            public E_PCabBoleto_LN() { }
        }

        public class E_PDetBoleto_LN
        {
            public string boleto = "";
            public string numero_control = "";
            public string nombre_premio = "";
            /// <summary>
            /// Decimal keeps base-10 amounts exact, so prize value, fractions and total paid avoid
            /// binary floating-point rounding.
            /// </summary>
            public Decimal valor_premio = 0;
            public Decimal fracciones = 0;
            public Decimal total_pagado = 0;

            public E_PDetBoleto_LN() { }
        }

        /// <summary>
        /// Flat record whose fields all carry the 9223b suffix; apart from serial_9223b, its names
        /// match fields of E_BCabFactura_LN and E_BDetFactura_LN, though nothing here copies values
        /// between them.
        /// </summary>
        public class E_reg9223b
        {
            public string serial_9223b = "";
            public Int64 no_trans_9223b = 0;
            public Int64 no_sorteo_9223b = 0;
            public string cod_transaccion_9223b = "";
            public string no_ticket_9223b = "";
            public string boleto_9223b = "";
            public string numero_control_9223b = "";
            public string codigo_barra_9223b = "";

            public E_reg9223b() { }
        }

        /// <summary>
        /// Its fields line up by name with E_DPagoB_LN (serial, sorteo, ticket, numero_control,
        /// cod_transaccion, valor) plus a statu_9223c string, but no code here links the two.
        /// </summary>
        public class E_reg9223c
        {
            public string serial_9223c = "";
            public Int64 sorteo_9223c = 0;
            public string ticket_9223c = "";
            public string numero_control_9223c = "";
            public Decimal valor_9223c = 0;
            public string cod_transaccion_9223c = "";
            public string statu_9223c = "";

            public E_reg9223c() { }
        }

        public class TicketAllocateXML
        {
            /// <summary>
            /// The list is null until assigned, and the three date values are kept as strings,
            /// whereas E_Reg9224s types the same dates as DateTime.
            /// </summary>
            public List<TicketAllocationNumber> TicketAllocationNumbers;

            public Int64 RaffleId = 0;
            public string RaffleDate = "";
            public string RaffleName = "";
            public decimal FractionPrice = 0;
            public decimal TicketPrice = 0;
            public string StopSales = "";
            public string CreateDate = "";
            /// <summary>
            /// long is the same type as Int64, which E_Reg9224s.Allocation_9224s uses.
            /// </summary>
            public long Allocation = 0;

            public TicketAllocateXML() { }
        }

        public class TicketAllocationNumber
        {
            public string TicketNumber = "";
            /// <summary>
            /// The fraction bounds are int here but Int64 in E_Reg9224sa, so copying from the
            /// record into this class needs an explicit narrowing cast.
            /// </summary>
            public int FractionFrom = 0;
            public int FractionTo = 0;
            public string ControlNumber = "";
            public string IdNumber = "";

            public TicketAllocationNumber() { }
        }

        public class E_Reg9224s
        {
            /// <summary>
            /// Allocation_9224s has no initializer, so the language sets it to 0 like the other
            /// numeric fields.
            /// </summary>
            public Int64 Allocation_9224s;
            public string tipo_9224s = "";
            public Int64 RaffleId_9224s = 0;
            /// <summary>
            /// DateTime fields start at 1 January 1900 rather than DateTime.MinValue, so a date
            /// that is never set reads as that day.
            /// </summary>
            public DateTime RaffleDate_9224s = new DateTime(1900, 1, 1);
            public string RaffleName_9224s = "";
            public decimal FractionPrice_9224s = 0;
            public decimal TicketPrice_9224s = 0;
            public DateTime StopSales_9224s = new DateTime(1900, 1, 1);
            public DateTime CreateDate_9224s = new DateTime(1900, 1, 1);

            public E_Reg9224s() { }
        }

        public class E_Reg9224sa
        {
            public string tipo_9224sa = "";
            public string TicketNumber_9224sa = "";
            public Int64 FractionFrom_9224sa = 0;
            public Int64 FractionTo_9224sa = 0;
            public string ControlNumber_9224sa = "";
            public string IdNumber_9224sa = "";
            public string serial_9224sa = "";
            public string consorcio_9224sa = "";
            public DateTime fecha_9224sa = new DateTime(1900, 1, 1);

            public E_Reg9224sa() { }
        }


        public class AwardNumbesXML
        {
            /// <summary>
            /// TicketNumbers is null until assigned, like the list in TicketAllocateXML.
            /// </summary>
            public List<AwardTicketNumber> TicketNumbers;

            public Int64 RaffleId = 0;
            public string RaffleName = "";
            public string RaffleDate = "";
            public string CreateDate = "";

            public AwardNumbesXML() { }
        }

        /// <summary>
        /// Unlike TicketAllocationNumber, each entry here also carries its own Allocation, an
        /// AvailableFractions count and a Decimal TotalToPay.
        /// </summary>
        public class AwardTicketNumber
        {
            public string TicketNumber = "";
            public Int64 Allocation = 0;
            public string IdNumber = "";
            public string ControlNumber = "";
            public Int64 FractionFrom = 0;
            public Int64 FractionTo = 0;
            public Int64 AvailableFractions = 0;
            public Decimal TotalToPay = 0;

            public AwardTicketNumber() { }
        }

        /// <summary>
        /// Counterpart of AwardNumbesXML with dates typed as DateTime and a tipo string added.
        /// </summary>
        public class E_Reg9224t
        {
            public string tipo_9224t = "";
            public Int64 RaffleId_9224t = 0;
            public string RaffleName_9224t = "";
            public DateTime RaffleDate_9224t = new DateTime(1900, 1, 1);
            public DateTime CreateDate_9224t = new DateTime(1900, 1, 1);

            public E_Reg9224t() { }
        }

        /// <summary>
        /// Counterpart of AwardTicketNumber with the same ticket fields plus tipo, two serial
        /// strings, consorcio and a fecha date, each starting empty or at 1 January 1900.
        /// </summary>
        public class E_Reg9224ta
        {
            public string tipo_9224ta = "";
            public string TicketNumber_9224ta = "";
            public Int64 Allocation_9224ta = 0;
            public string IdNumber_9224ta = "";
            public string ControlNumber_9224ta = "";
            public Int64 FractionFrom_9224ta = 0;
            public Int64 FractionTo_9224ta = 0;
            public Int64 AvailableFractions_9224ta = 0;
            public Decimal TotalToPay_9224ta = 0;
            public string serial_9224ta = "";
            public string consorcio_9224ta = "";
            public DateTime fecha_9224ta = new DateTime(1900, 1, 1);
            public string serial_e_9224ta = "";

            public E_Reg9224ta() { }
        }
        public class E_CBillete_LN
        {
            public Int64 codigo = 0;
            /// <summary>
            /// consulta and resultados are null by default, and suma_total is a separate field that
            /// no code here computes from the resultados totals.
            /// </summary>
            public E_DConsultaB_LN consulta;
            public Decimal suma_total = 0;
            public List<E_DResultadoB_LN> resultados;

            public E_CBillete_LN() { }
        }

        public class E_DConsultaB_LN
        {
            public Int64 no_sorteo = 0;
            public string estado_sorteo = "";
            public string descripcio_sorteo = "";
            public string boleto = "";
            public string estado_pago = "";

            public E_DConsultaB_LN() { }
        }

        public class E_DResultadoB_LN
        {
            public string premio = "";
            public Int64 fracciones = 0;
            public Decimal valor = 0;
            public Decimal total = 0;

            public E_DResultadoB_LN() { }
        }

        public class E_PagoB_LN
        {
            public Int64 codigo = 0;
            public string Mensaje = "";
            /// <summary>
            /// DPagoB_LN is null until assigned, so a response built with only codigo and Mensaje
            /// carries no payment detail.
            /// </summary>
            public E_DPagoB_LN DPagoB_LN;


            public E_PagoB_LN() { }
        }

        public class E_DPagoB_LN
        {
            public string serial_e = "";
            public Int64 sorteo = 0;
            public string ticket = "";
            public string numero_control = "";
            public string cod_transaccion = "";
            public decimal valor = 0;

            public E_DPagoB_LN() { }
        }

        public class E_Anula_LN
        {
            public Int64 codigo = 0;
            public string Mensaje = "";
            public List<E_DataAnula_LN> data;

            public E_Anula_LN() { }
        }

        public class E_DataAnula_LN
        {
            /// <summary>
            /// Every field here is a string, including no_sorteo, which other classes in this file
            /// type as Int64, and cant_boletos, so a numeric use needs parsing.
            /// </summary>
            public string no_sorteo = "";
            public string cod_transaccion = "";
            public string fecha_cancel = "";
            public string cod_cancelacion = "";
            public string cant_boletos = "";

            public E_DataAnula_LN() { }
        }
    }
}
