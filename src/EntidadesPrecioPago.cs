/*
 * Declares classes made only of public fields with initial values and no methods, so every rule
 * about their contents lives in the code that fills and reads them. Most strings start empty,
 * numbers at zero and DateTime fields on 1 January 1900, so a fresh instance has no null in those
 * fields. The List and nested-object fields have no initializer and start as null. E_LNEnviaTrama
 * holds an E_Ticket, which holds an E_Detalle with a list of E_JuegoLN, and E_Respuesta_IT holds
 * an E_CartaBingo, so callers build or read these level by level. Four response classes start
 * CodResp at "-1" rather than empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using Npgsql;
using NpgsqlTypes;
namespace TELVADEX
{
	/// <summary>
	/// Holds one text key and three precio_ fields, each followed by its payouts. The first has
	/// five payouts keyed by a single position from 1 to 5. The second has ten keyed by every
	/// ascending pair drawn from 1 to 5 (12 through 45). The third has ten keyed by every ascending
	/// triple (123 through 345). Every decimal starts at zero, so a payout left unset reads as 0
	/// instead of raising an error.
	/// </summary>
	public class ty_EGrupo_Precio_Pago_CH
	{
		
		public string grupo_pre_pago_9003 = "";
		public decimal precio_chance_9003 = 0M;
		public decimal paga_chance_1p_9003 = 0M;
		public decimal paga_chance_2p_9003 = 0M;
		public decimal paga_chance_3p_9003 = 0M;
		public decimal paga_chance_4p_9003 = 0M;
		public decimal paga_chance_5p_9003 = 0M;
		public decimal precio_dchance_9003 = 0M;
		public decimal paga_dchance_12_9003 = 0M;
		public decimal paga_dchance_13_9003 = 0M;
		public decimal paga_dchance_14_9003 = 0M;
		public decimal paga_dchance_15_9003 = 0M;
		public decimal paga_dchance_23_9003 = 0M;
		public decimal paga_dchance_24_9003 = 0M;
		public decimal paga_dchance_25_9003 = 0M;
		public decimal paga_dchance_34_9003 = 0M;
		public decimal paga_dchance_35_9003 = 0M;
		public decimal paga_dchance_45_9003 = 0M;
		public decimal precio_tchance_9003 = 0M;
		public decimal paga_tchance_123_9003 = 0M;
		public decimal paga_tchance_124_9003 = 0M;
		public decimal paga_tchance_125_9003 = 0M;
		public decimal paga_tchance_134_9003 = 0M;
		public decimal paga_tchance_135_9003 = 0M;
		public decimal paga_tchance_145_9003 = 0M;
		public decimal paga_tchance_234_9003 = 0M;
		public decimal paga_tchance_235_9003 = 0M;
		public decimal paga_tchance_245_9003 = 0M;
		public decimal paga_tchance_345_9003 = 0M;
	}
	
	/// <summary>
	/// Holds valor_jugada and a free-form apuestas string, then two runs of ten payouts numbered 01
	/// to 10, one run suffixed n and one suffixed e, with paga_cero_num between them. The number
	/// lives only in the field name, so code that maps a count to a payout has to spell out each
	/// case by name.
	/// </summary>
	public class ty_EGrupo_Precio_Pago_L
	{
		
		public decimal valor_jugada = 0M;
		public string apuestas = "";
		public decimal paga_01n = 0M;
		public decimal paga_02n = 0M;
		public decimal paga_03n = 0M;
		public decimal paga_04n = 0M;
		public decimal paga_05n = 0M;
		public decimal paga_06n = 0M;
		public decimal paga_07n = 0M;
		public decimal paga_08n = 0M;
		public decimal paga_09n = 0M;
		public decimal paga_10n = 0M;
		public decimal paga_cero_num = 0M;
		public decimal paga_01e = 0M;
		public decimal paga_02e = 0M;
		public decimal paga_03e = 0M;
		public decimal paga_04e = 0M;
		public decimal paga_05e = 0M;
		public decimal paga_06e = 0M;
		public decimal paga_07e = 0M;
		public decimal paga_08e = 0M;
		public decimal paga_09e = 0M;
		public decimal paga_10e = 0M;
	}
	
	/// <summary>
	/// Repeats the first thirteen fields of ty_EGrupo_Precio_Pago_L with identical names and types
	/// and stops before the e-suffixed payouts. Copying an L instance into this class is therefore
	/// a field-by-field assignment that leaves paga_01e through paga_10e behind.
	/// </summary>
	public class ty_EGrupo_Precio_Pago_CC
	{
		
		public decimal valor_jugada = 0M;
		public string apuestas = "";
		public decimal paga_01n = 0M;
		public decimal paga_02n = 0M;
		public decimal paga_03n = 0M;
		public decimal paga_04n = 0M;
		public decimal paga_05n = 0M;
		public decimal paga_06n = 0M;
		public decimal paga_07n = 0M;
		public decimal paga_08n = 0M;
		public decimal paga_09n = 0M;
		public decimal paga_10n = 0M;
		public decimal paga_cero_num = 0M;
	}
	
	///-------------------------------------------------------------
	public class ty_EImpuesto
	{
		
		/// <summary>
		/// Stores six numbered triples, each an _ini value, a _fin value and a porce value. The
		/// class enforces no order, overlap check or bound, so with every field at zero all six
		/// triples read as 0 to 0 with 0. Code that searches them must itself decide whether the
		/// ends are inclusive and what to do with a value that falls between or beyond them.
		/// </summary>
		public decimal r1_ini = 0M;
		public decimal r1_fin = 0M;
		public decimal porce_1 = 0M;
		
		public decimal r2_ini = 0M;
		public decimal r2_fin = 0M;
		public decimal porce_2 = 0M;
		
		public decimal r3_ini = 0M;
		public decimal r3_fin = 0M;
		public decimal porce_3 = 0M;
		
		public decimal r4_ini = 0M;
		public decimal r4_fin = 0M;
		public decimal porce_4 = 0M;
		
		public decimal r5_ini = 0M;
		public decimal r5_fin = 0M;
		public decimal porce_5 = 0M;
		
		public decimal r6_ini = 0M;
		public decimal r6_fin = 0M;
		public decimal porce_6 = 0M;
		
		
	}
	///-------------------------------------------------------------
	public class ty_ENumero
	{
		/// <summary>
		/// Ten int slots N01 to N10 plus valor, all zero by default. Zero is also what an unfilled
		/// slot looks like, so a stored 0 and an empty slot cannot be told apart from this object
		/// alone.
		/// </summary>
		public int N01 = 0;
		public int N02 = 0;
		public int N03 = 0;
		public int N04 = 0;
		public int N05 = 0;
		public int N06 = 0;
		public int N07 = 0;
		public int N08 = 0;
		public int N09 = 0;
		public int N10 = 0;
		public int valor = 0;
	}
	
	public class ty_ECFactor
	{
		/// <summary>
		/// Mixes text keys, an int Premio, an NInicial/NFinal pair, decimal amounts and a Factor.
		/// No check keeps NInicial at or below NFinal. Query_especial and activo are plain strings
		/// whose meaning is set entirely by the code that reads them.
		/// </summary>
		public string loteria = "";
		public string NJugada = "";
		public int Premio = 0;
		public int NInicial = 0;
		public int NFinal = 0;
		public string Tipo_CPI = "";
		public decimal Apostado = 0M;
		public decimal Ganado = 0M;
		public string Query_especial = "";
		public string activo = "";
		public decimal Factor = 0M;
	}
	
	public class ty_EGana
	{
		
		/// <summary>
		/// valor_jugado is followed by six int counts and six decimal totals, each indexed from six
		/// down to one. Nothing here keeps a TValor_jugado_N in step with its matching count, so
		/// each field holds only what was last assigned to it.
		/// </summary>
		public decimal valor_jugado = 0M;
		
		public int seis_Num = 0;
		public int cinco_Num = 0;
		public int cuatro_Num = 0;
		public int tres_Num = 0;
		public int dos_Num = 0;
		public int uno_Num = 0;
		
		public decimal TValor_jugado_6 = 0M;
		public decimal TValor_jugado_5 = 0M;
		public decimal TValor_jugado_4 = 0M;
		public decimal TValor_jugado_3 = 0M;
		public decimal TValor_jugado_2 = 0M;
		public decimal TValor_jugado_1 = 0M;
		
	}
	public class ty_EReg9223
	{
		
		/// <summary>
		/// fecha_9223 and fecha_respu_9223 default to 1 January 1900 at 00:00:01, while
		/// fecha_cre_9223 and fecha_mod_9223 default to midnight of that day. A test against new
		/// DateTime(1900, 1, 1) therefore detects an unset creation or modification date but not an
		/// unset fecha_9223, which sits one second later.
		/// </summary>
		public string estacion_9223 = "";
		public string sec_ps_9223 = "";
		public string doc_ps_9223 = "";
		public DateTime fecha_9223 = (new DateTime(1900, 1, 1, 0, 0, 1));
		public string tipo_doc_9223 = "";
		public string statu_9223 = "";
		public string proveedor_9223 = "";
		public string contrato_9223 = "";
		public decimal valor_9223 = 0M;
		public string serial_9223 = "";
		public string respuesta_9223 = "";
		public string aceptacion_9223 = "";
		public string respu_por_9223 = "";
		public DateTime fecha_respu_9223 = (new DateTime(1900, 1, 1, 0, 0, 1));
		public string statu_prov_9223 = "";
		public string serial_anula_prov_9223 = "";
		public string creado_por_9223 = "";
		public DateTime fecha_cre_9223 = (new DateTime(1900, 1, 1));
		public string modifi_por_9223 = "";
		public DateTime fecha_mod_9223 = (new DateTime(1900, 1, 1));
		
		
	}
	
	///---------------------------------------------------------
	public class ty_EHora
	{
		/// <summary>
		/// Three ints with no range check, so a Min of 75 or a negative Hora is stored as given.
		/// Building a DateTime from such values throws ArgumentOutOfRangeException, while new
		/// TimeSpan(h, m, s) accepts them and carries the excess over: 1, 75, 0 becomes 2:15:00.
		/// </summary>
		public int Hora = 0;
		public int Min = 0;
		public int Seg = 0;
	}
	
	///--------------------------------------------------------
	public class ty_EHoraLotNoTrabaja
	{
		/// <summary>
		/// Both bounds start on the same 1 January 1900 date, so a fresh instance describes a
		/// zero-length span. No check keeps fecha_ini before fecha_fin.
		/// </summary>
		public DateTime fecha_ini = new DateTime(1900, 1, 1);
		public DateTime fecha_fin = new DateTime(1900, 1, 1);
	}
	public class ty_EReg9224c
	{
		
		/// <summary>
		/// Three text codes that start as empty strings, so comparisons on a fresh instance work
		/// without null checks.
		/// </summary>
		public string prov_servicio_9224c = "";
		public string proveedor_o_9224c = "";
		public string proveedor_c_9224c = "";
		
		
	}
	public class ty_EReg9229a
	{
		
		/// <summary>
		/// The quantity and value limits are ints here, but EVentaticketevento keeps fields with
		/// the same names as strings. Moving data between the two types needs parsing in one
		/// direction and formatting in the other. No check keeps each _min at or below its _max.
		/// </summary>
		public string tipo_evento_9229a = "";
		public string descr_9229a = "";
		public string tipo_9229a = "";
		public string proveedor_9229a = "";
		public string url_9229a = "";
		public string user_9229a = "";
		public string key_9229a = "";
		public int cantidad_min_9229a = 0;
		public int cantidad_max_9229a = 0;
		public int valor_min_9229a = 0;
		public int valor_max_9229a = 0;
		public string label_9229a = "";
		public string formato_9229a = "";
		public int sorteo_9229a = 0;
		public DateTime fecha_9229a = (new DateTime(1900, 1, 1));
		
		
	}
	///--------------------------------------------
	public class E_reg9229c
	{
		
		/// <summary>
		/// The eight comment slots, numbered 01 to 08, are separate fields rather than a
		/// collection. Adding a ninth means a new field and a change in every place that copies
		/// them one by one.
		/// </summary>
		public string proveedor_9229c = "";
		public string statu_9229c = "";
		public string vendedor_9229c = "";
		public string comenta_01_9229c = "";
		public string comenta_02_9229c = "";
		public string comenta_03_9229c = "";
		public string comenta_04_9229c = "";
		public string comenta_05_9229c = "";
		public string comenta_06_9229c = "";
		public string comenta_07_9229c = "";
		public string comenta_08_9229c = "";
		
		
	}
	public class ty_EReg9229d
	{
		
		public string tipo_evento_9229d = "";
		public string proveedor_9229d = "";
		
		
	}
	///-----------------------------------------------------
	
	public class ty_EEventos
	{
		
		/// <summary>
		/// Events has no initializer, so it is null until assigned, and calling Add on a fresh
		/// instance throws NullReferenceException. MessageCode starts empty here, unlike the
		/// CodResp fields further down.
		/// </summary>
		public List<ty_EEvento> Events;
		public string MessageCode = "";
		public string MessageDescription = "";
		
		
	}
	public class ty_EEvento
	{
		/// <summary>
		/// Event_Date, BeginDateTime and EndDateTime all start at 1 January 1900. An unset date is
		/// still a valid DateTime and sorts before any real one, so code that orders or filters by
		/// date sees it as the earliest entry.
		/// </summary>
		public string EventID = "";
		public string Event_Name = "";
		public DateTime Event_Date = new DateTime(1900, 1, 1);
		public string Venue_Name = "";
		public string EventTypeCode = "";
		public string Event_Comments = "";
		public string URL_Map = "";
		public DateTime BeginDateTime = new DateTime(1900, 1, 1);
		public DateTime EndDateTime = new DateTime(1900, 1, 1);
		
	}
	public class ty_ESecciones
	{
		/// <summary>
		/// Sections and DeliveryTypes both start null. The event fields repeat those of ty_EEvento
		/// except the venue, which is Event_Venue here and Venue_Name there, so copying between the
		/// two types must map that field by hand.
		/// </summary>
		public List<ty_ESeccion> Sections;
		public List<ty_EDeliveryTypes> DeliveryTypes;
		
		public string EventID = "";
		public string Event_Name = "";
		public DateTime Event_Date = new DateTime(1900, 1, 1);
		public string Event_Venue = "";
		public string EventTypeCode = "";
		public string Event_Comments = "";
		public string URL_Map = "";
		public DateTime BeginDateTime = new DateTime(1900, 1, 1);
		public DateTime EndDateTime = new DateTime(1900, 1, 1);
		
		public string MessageCode = "";
		public string MessageDescription = "";
		
	}
	/// <summary>
	/// Section_Order is a string, so sorting sections by it compares text: "10" sorts before "9"
	/// unless the values are padded or parsed first. Section_Price1 is decimal while
	/// ty_EDeliveryTypes.Delivery_Value is int, so adding a delivery value to a price widens the
	/// int to decimal.
	/// </summary>
	public class ty_ESeccion
	{
		
		public string Section_Id = "";
		public string Section_Name = "";
		public string Section_Order = "";
		public decimal Section_Price1 = 0M;
		public DateTime Section_BeginDateTime = new DateTime(1900, 1, 1);
		public DateTime Section_EndDateTime = new DateTime(1900, 1, 1);
		public string Section_Status = "";
		public string Section_PriceType = "";
		public string cxs = "";
		
		
	}
	public class ty_EDeliveryTypes
	{
		
		public string Delivery_Option = "";
		public int Delivery_Value = 0;
		
		
	}
	/// <summary>
	/// Row_Name and Seat_Number are both strings, so a seat number compares and sorts as text and
	/// may hold characters other than digits.
	/// </summary>
	public class ty_ESeat
	{
		
		public string Row_Name = "";
		public string Seat_Number = "";
		
		
	}
	/// <summary>
	/// Seats starts null, like the other list fields. Section_EndDateTime also appears in
	/// ty_ESeccion, and nothing keeps the two copies in step.
	/// </summary>
	public class ty_EReservacion
	{
		
		
		public List<ty_ESeat> Seats;
		
		public string IDReservacion = "";
		public string Event_Name = "";
		public DateTime FechaReservacion = new DateTime(1900, 1, 1);
		public DateTime Section_EndDateTime = new DateTime(1900, 1, 1);
		public string Section_Name = "";
		public string MessageCode = "";
		public string MessageDescription = "";
		
		
	}
	/// <summary>
	/// Details starts null. MontoTotal, tax, CargoServicio, MontoCobrar, Descuento and MontoPagar
	/// are independent fields, and the class derives none of them from the others, so each holds
	/// only what the filling code assigned.
	/// </summary>
	public class ty_EFactura
	{
		
		public List<Detail> Details;
		
		public string NumeroFactura = "";
		public string NCF = "";
		public DateTime FechaFactura = new DateTime(1900, 1, 1);
		public decimal MontoTotal = 0M;
		public decimal tax = 0M;
		public decimal CargoServicio = 0M;
		public string TicketSecuencia = "";
		public string URL = "";
		public string Nombre = "";
		public decimal MontoCobrar = 0M;
		public string DescripcionPromocion = "";
		public decimal Descuento = 0M;
		public decimal MontoPagar = 0M;
		public string Apellidos = "";
		public string CorreoElectronico = "";
		public string DocumentoID = "";
		public string MessageCode = "";
		public string MessageDescription = "";
		
		
		
	}
	/// <summary>
	/// Five strings for each ticket line, named in lower case, unlike the PascalCase fields of
	/// ty_EFactura that holds the list of them.
	/// </summary>
	public class Detail
	{
		
		public string event_name = "";
		public string section_name = "";
		public string row_name = "";
		public string seat_number = "";
		public string ticket_code = "";
		
		
	}
	
	
	/// <summary>
	/// Two runs of six ints, C01 to C06 and F01 to F06, all defaulting to zero. As with ty_ENumero,
	/// an unfilled slot reads as 0.
	/// </summary>
	public class ty_NumCalFrio
	{
		
		public int C01 = 0;
		public int C02 = 0;
		public int C03 = 0;
		public int C04 = 0;
		public int C05 = 0;
		public int C06 = 0;
		public int F01 = 0;
		public int F02 = 0;
		public int F03 = 0;
		public int F04 = 0;
		public int F05 = 0;
		public int F06 = 0;
		
		
	}
	
	
	/// <summary>
	/// Reuses several ty_EReg9223 field names with the _9223 suffix but keeps the date as the
	/// string int_Fecha instead of a DateTime, and adds descr_0005. It has none of that record's
	/// station, serial or response fields, and its date text carries whatever format its producer
	/// chose.
	/// </summary>
	public class ty_U10Recargas
	{
		
		public string sec_ps_9223 = "";
		public string doc_ps_9223 = "";
		public string int_Fecha = "";
		public string tipo_doc_9223 = "";
		
		public string statu_9223 = "";
		public string proveedor_9223 = "";
		public string contrato_9223 = "";
		public decimal valor_9223 = 0M;
		public string descr_0005 = "";
		
		
	}
	
	
	
	/// <summary>
	/// sorteo_9021 is a long, the four premio fields are int and SFecha is text. Parsing SFecha
	/// back into a date needs the same format its producer used.
	/// </summary>
	public class ty_U06Sorteo
	{
		
		public long sorteo_9021 = 0L;
		public string SFecha = "";
		public int premio_01_9021 = 0;
		public int premio_02_9021 = 0;
		public int premio_03_9021 = 0;
		public int premio_04_9021 = 0;
		
		
		
	}
	
	///----------------------------------------------
	public class ty_Pago
	{
		
		
		
		/// <summary>
		/// After five text fields come nineteen groups, each starting with a precio_ field followed
		/// by that group's paga_ fields. For example, precio_pale_9008c is followed by the pale
		/// payouts. descr_9007b breaks the _9008c suffix and also appears in
		/// ty_EGrupo_Precio_Pago_NY_GM. Every value is its own decimal starting at zero, so a group
		/// with a zero price and zero payouts looks the same as one that was never loaded.
		/// </summary>
		public string grupo_pre_pago_9008c = "";
		public string descr_9008c = "";
		public string grupo_9008c = "";
		public string descr_9007b = "";
		public string statu_9008c = "";
		public decimal precio_quini_9008c = 0M;
		public decimal paga_quini_1p_9008c = 0M;
		public decimal paga_quini_2p_9008c = 0M;
		public decimal paga_quini_3p_9008c = 0M;
		
		
		
		public decimal precio_pale_9008c = 0M;
		public decimal paga_pale_12_9008c = 0M;
		public decimal paga_pale_13_9008c = 0M;
		public decimal paga_pale_23_9008c = 0M;
		public decimal paga_pale_1N_9008c = 0M;
		public decimal paga_pale_1N_2da_9008c = 0M;
		
		
		public decimal precio_pd_9008c = 0M;
		public decimal paga_pd_9008c = 0M;
		public decimal paga_pd_23_9008c = 0M;
		public decimal paga_pd_1N_9008c = 0M;
		
		public decimal precio_tri_9008c = 0M;
		public decimal paga_tri_9008c = 0M;
		public decimal paga_tri_2do_12_9008c = 0M;
		public decimal paga_tri_2do_13_9008c = 0M;
		public decimal paga_tri_2do_23_9008c = 0M;
		public decimal paga_tri_1N_9008c = 0M;
		
		
		public decimal precio_td_9008c = 0M;
		public decimal paga_td_9008c = 0M;
		public decimal paga_td_2do_12_9008c = 0M;
		public decimal paga_td_2do_13_9008c = 0M;
		public decimal paga_td_2do_23_9008c = 0M;
		public decimal paga_td_1N_9008c = 0M;
		
		
		public decimal precio_p3c_9008c = 0M;
		public decimal paga_p3c_9008c = 0M;
		public decimal paga_p3c_2N_9008c = 0M;
		public decimal paga_p3c_1N_9008c = 0M;
		
		
		public decimal precio_p3d_9008c = 0M;
		public decimal paga_p3d_9008c = 0M;
		public decimal paga_p3d_2N_9008c = 0M;
		public decimal paga_p3d_1N_9008c = 0M;
		
		public decimal precio_p4c_9008c = 0M;
		public decimal paga_p4c_1211_9008c = 0M;
		public decimal paga_p4c_1122_9008c = 0M;
		public decimal paga_p4c_1123_9008c = 0M;
		public decimal paga_p4c_1234_9008c = 0M;
		public decimal paga_p4c_1111_9008c = 0M;
		public decimal paga_p4c_3N_9008c = 0M;
		public decimal paga_p4c_2N_9008c = 0M;
		public decimal paga_p4c_1N_9008c = 0M;
		
		public decimal precio_p4d_9008c = 0M;
		public decimal paga_p4d_9008c = 0M;
		public decimal paga_p4d_3N_9008c = 0M;
		public decimal paga_p4d_2N_9008c = 0M;
		public decimal paga_p4d_1N_9008c = 0M;
		
		
		public decimal precio_q_e_9008c = 0M;
		public decimal paga_q_e_1e_9008c = 0M;
		public decimal paga_q_e_2e_9008c = 0M;
		public decimal paga_q_e_3e_9008c = 0M;
		public decimal paga_q_e_1N_9008c = 0M;
		
		
		
		public decimal precio_p_e_9008c = 0M;
		public decimal paga_p_e_12e_9008c = 0M;
		public decimal paga_p_e_13e_9008c = 0M;
		public decimal paga_p_e_23e_9008c = 0M;
		public decimal paga_p_e_2N_9008c = 0M;
		public decimal paga_p_e_1Ne_9008c = 0M;
		public decimal paga_p_e_e_9008c = 0M;
		
		
		public decimal precio_pd_e_9008c = 0M;
		public decimal paga_pd_e_12e_9008c = 0M;
		public decimal paga_pd_e_13e_9008c = 0M;
		public decimal paga_pd_e_23e_9008c = 0M;
		public decimal paga_pd_e_2N_9008c = 0M;
		public decimal paga_pd_e_1Ne_9008c = 0M;
		public decimal paga_pd_e_e_9008c = 0M;
		
		
		public decimal precio_t_e_9008c = 0M;
		public decimal paga_t_e_9008c = 0M;
		public decimal paga_t_e_3N_9008c = 0M;
		public decimal paga_t_e_2Ne_9008c = 0M;
		public decimal paga_t_e_2N_9008c = 0M;
		public decimal paga_t_e_1Ne_9008c = 0M;
		
		
		public decimal precio_td_e_9008c = 0M;
		public decimal paga_td_e_9008c = 0M;
		public decimal paga_td_e_3Ne_9008c = 0M;
		public decimal paga_td_e_3N_9008c = 0M;
		public decimal paga_td_e_2Ne_9008c = 0M;
		public decimal paga_td_e_2N_9008c = 0M;
		public decimal paga_td_e_1Ne_9008c = 0M;
		
		
		public decimal precio_dt_9008c = 0M;
		public decimal paga_dt_11_9008c = 0M;
		public decimal paga_dt_12_9008c = 0M;
		public decimal paga_dt_13_9008c = 0M;
		public decimal paga_dt_22_9008c = 0M;
		public decimal paga_dt_23_9008c = 0M;
		public decimal paga_dt_33_9008c = 0M;
		
		
		public decimal precio_b_e_9008c = 0M;
		public decimal paga_b_e_9008c = 0M;
		public decimal paga_b_e_5N_9008c = 0M;
		public decimal paga_b_e_e_9008c = 0M;
		
		
		public decimal precio_bm_9008c = 0M;
		public decimal paga_bm_4e_9008c = 0M;
		public decimal paga_bm_a40n_9008c = 0M;
		public decimal paga_bm_d40n_9008c = 0M;
		
		public decimal precio_bc_9008c = 0M;
		public decimal paga_bc_9008c = 0M;
		
		public decimal precio_bi_9008c = 0M;
		public decimal paga_bi_9008c = 0M;	
	}
	///----------------------------------------------
	public class ty_EGrupo_Precio_Pago_DC
	{
		
		
		
		/// <summary>
		/// A smaller set keyed by grupo_pre_pago_9008j: one quini group with two payouts and one
		/// pale group with three. Its names share only the stems with ty_Pago, so mapping between
		/// the two is done field by field.
		/// </summary>
		public string grupo_pre_pago_9008j = "";
		public decimal precio_quini_9008j = 0M;
		public decimal paga_quini_1p_9008j = 0M;
		public decimal paga_quini_2p_9008j = 0M;
		public decimal precio_pale_9008j = 0M;
		public decimal paga_pale_12_9008j = 0M;
		public decimal paga_pale_1N_1p_9008j = 0M;
		public decimal paga_pale_1N_2p_9008j = 0M;
		
		
		
	}
	///----------------------------------------------
	public class ty_EGrupo_Precio_Pago_NY_GM
	{
		
		
		
		/// <summary>
		/// Uses the same precio_-then-paga_ grouping for quini, pale, pd, tri and td. After those
		/// it switches to valor_jugada_e_9008m followed by q_e, p_e and t_e payouts, so those last
		/// three groups share that single field instead of each having its own precio_.
		/// </summary>
		public string grupo_pre_pago_9008m = "";
		public string grupo_9008m = "";
		public string descr_9007b = "";
		public string descr_9008m = "";
		public string statu_9008m = "";
		public decimal precio_quini_9008m = 0M;
		public decimal paga_quini_1p_9008m = 0M;
		public decimal paga_quini_2p_9008m = 0M;
		public decimal paga_quini_3p_9008m = 0M;
		public decimal paga_quini_ap_9008m = 0M;
		public decimal paga_quini_ap_2_9008m = 0M;
		public decimal paga_quini_ap_3_9008m = 0M;
		public decimal precio_pale_9008m = 0M;
		public decimal paga_pale_12_9008m = 0M;
		public decimal paga_pale_13_9008m = 0M;
		public decimal paga_pale_23_9008m = 0M;
		public decimal paga_pale_1N_9008m = 0M;
		public decimal precio_pd_9008m = 0M;
		public decimal paga_pd_9008m = 0M;
		public decimal paga_pd_23_9008m = 0M;
		public decimal paga_pd_1N_9008m = 0M;
		public decimal precio_tri_9008m = 0M;
		public decimal paga_tri_9008m = 0M;
		public decimal paga_tri_2do_12_9008m = 0M;
		public decimal paga_tri_2do_13_9008m = 0M;
		public decimal paga_tri_2do_23_9008m = 0M;
		public decimal paga_tri_1N_9008m = 0M;
		public decimal precio_td_9008m = 0M;
		public decimal paga_td_9008m = 0M;
		public decimal paga_td_2do_12_9008m = 0M;
		public decimal paga_td_2do_13_9008m = 0M;
		public decimal paga_td_2do_23_9008m = 0M;
		public decimal paga_td_1N_9008m = 0M;
		public decimal valor_jugada_e_9008m = 0M;
		public decimal paga_q_e_1n_9008m = 0M;
		public decimal paga_q_e_1n_e_9008m = 0M;
		public decimal paga_p_e_1n_9008m = 0M;
		public decimal paga_p_e_2n_9008m = 0M;
		public decimal paga_p_e_1n_e_9008m = 0M;
		public decimal paga_p_e_2n_e_9008m = 0M;
		public decimal paga_t_e_1n_9008m = 0M;
		public decimal paga_t_e_2n_9008m = 0M;
		public decimal paga_t_e_3n_9008m = 0M;
		public decimal paga_t_e_1n_e_9008m = 0M;
		public decimal paga_t_e_2n_e_9008m = 0M;
		public decimal paga_t_e_3n_e_9008m = 0M;
		///----------------------------------------------
	}
	///----------------------------------------------
	public class E_LNEnviaTrama
	{
		public E_Ticket Ticket;

	}
	/// <summary>
	/// Detalle starts null, and so does E_Detalle.Juego inside it. Building a ticket therefore
	/// takes the E_Detalle, its List&lt;E_JuegoLN&gt; and then each E_JuegoLN before the first game
	/// is present. MontoJugada is not computed from the games: with two games of 10 and 15 it stays
	/// 0 until the caller sets it to 25.
	/// </summary>
	public class E_Ticket
	{
		public E_Detalle Detalle;
		
		public string CodigoConsorcio = "";
		public string CodigoAgencia = "";
		public string NombreAgencia = "";
		public string CodigoCaja = "";
		public string NombreSupervisor = "";
		public string CedulaSupervisor = "";
		public string NombreCajero = "";
		public string CedulaCajero = "";
		public string NoTicket = "";
		public decimal MontoJugada = 0M;
		public string Fecha = "";
		
		
	}
	public class E_Detalle
	{
		public List<E_JuegoLN> Juego;
	}
	public class E_JuegoLN
	{
		
		public string Codigo = "";
		public decimal Monto = 0M;
		
		
	}
	/// <summary>
	/// CartaBingo starts null, so a response that carries codes but no card leaves it null, and its
	/// fields are reachable only after a null check.
	/// </summary>
	public class E_Respuesta_IT
	{
		public E_CartaBingo CartaBingo;
		
		public string Autorizacion = "";
		public string Referencia = "";
		public string NumeroTicketPozo = "";
		public string NumeroAutentificacion = "";
		public string CodResp = "-1";
		public string DescResp = "";
		
		
	}
	
	/// <summary>
	/// TotalaPagar here, and valorpremio and valorpremiocarta in E_Ganador, are strings.
	/// E_GanadorXF keeps the same prize names as decimal, and numerojuego and cartaganadora as int.
	/// Code that sums the string versions must parse them first, and a non-numeric value fails at
	/// that parse, not here.
	/// </summary>
	public class E_Respuesta_CT
	{
		public List<E_Ganador> Ganador;

		
		public string TotalaPagar = "";
		public string CodResp = "-1";
		public string DescResp = "";
		
		
	}
	
	public class E_Ganador
	{
		
		public string fechasorteo = "";
		public string numerojuego = "";
		public string figura = "";
		public string cartaganadora = "";
		public string valorpremio = "";
		public string valorpremiocarta = "";
		public string local = "";
		public string consorcio = "";
		
		
	}
	
	/// <summary>
	/// Ganadores starts null, like Ganador in E_Respuesta_CT. An unset list is null, while an empty
	/// result would be a list with zero entries, and readers have to handle both.
	/// </summary>
	public class E_Respuesta_TGF
	{
		public List<E_GanadorXF> Ganadores;
	
		
		
		public string CodResp = "-1";
		public string DescResp = "";
		
		
	}
	
	public class E_GanadorXF
	{
		
		public int numerojuego = 0;
		public string figura = "";
		public int cartaganadora = 0;
		public decimal valorpremio = 0M;
		public decimal valorpremiocarta = 0M;
		public string local = "";
		public string consorcio = "";
		
		
	}
	public class E_Respuesta_PT
	{
		
		
		public string CodResp = "-1";
		public string DescResp = "";
		public string NumeroAutentificacion = "";
		
		
	}
	
	///------------------------------------
	
	
	public class E_CartaBingo
	{
		
		/// <summary>
		/// The five rows are separate strings linea1 to linea5 rather than a collection, so code
		/// that walks the rows must name each field. FechaSorteo starts at the 1900 default like
		/// the other dates.
		/// </summary>
		public int NumeroCarta = 0;
		public int NumeroSerie = 0;
		public string CodSorteo = "";
		public int NumeroSorteo = 0;
		public DateTime FechaSorteo = new DateTime(1900, 1, 1);
		public string ReferenciaBingo = "";
		public string linea1 = "";
		public string linea2 = "";
		public string linea3 = "";
		public string linea4 = "";
		public string linea5 = "";
		
		
	}
	
	
	///---------------------------------------
	public class E_Jugada_Esp
	{
		/// <summary>
		/// Cant is a long while Monto is decimal. Gano and Posicion are free text whose values are
		/// whatever the producer writes.
		/// </summary>
		public string Jugada = "";
		public long Cant = 0L;
		public decimal Monto = 0M;
		public string Gano = "";
		public string Posicion = "";
	}
	public class E_Recarga_Esp
	{
		public string Proveedor = "";
		public string Descripcion = "";
		public decimal Monto = 0M;
	}
	
	public class E_Grupo_Control
	{
		public string Grupo = "";
		public string Descripcion = "";
	}
	
	public class E_ARecarga
	{
		
		public string Estacion = "";
		public string Sec_ps = "";
		public string Doc_ps = "";
		public string SFecha = "";
		public string Tipo_doc = "";
		public string statu = "";
		public string Proveedor = "";
		public string Contrato = "";
		public string Serial = "";
		/// <summary>
		/// Valor is a double, while the other amount fields in this file are decimal. In double,
		/// 0.1 + 0.2 gives 0.30000000000000004, while the same sum in decimal gives exactly 0.3.
		/// Totals therefore stay exact only if the value is converted to decimal before adding.
		/// </summary>
		public double Valor = 0.0d;
		public string Respuesta = "";
		public string respu_por = "";
		
	}
	public class EUsuario
	{
		public string usuario_0100 = "";
		public string descr_0100 = "";
		public string password_0100 = "";
		public string statu_0100 = "";
	}
	
	public class EGrupoBanca
	{
		public string grupo_banca_9001 = "";
		public string descr_9001 = "";
		public string statu_9001 = "";
	}
	
	public class EBanco
	{
		public string banco_9208 = "";
		public string descr_9208 = "";
		public string statu_9208 = "";
	}
	
	public class EVentaticketevento
	{
		public string descr_9229a = "";
		public string statu_9229a = "";
		/// <summary>
		/// These limits are strings, so comparing them as text puts "10" before "9". A numeric
		/// comparison needs int.Parse or similar first, and a non-numeric value throws at that
		/// step.
		/// </summary>
		public string cantidad_max_9229a = "";
		public string cantidad_min_9229a = "";
		public string valor_max_9229a = "";
		public string valor_min_9229a = "";
		public string tipo_evento_9229a = "";
		
	}
	
	/// <summary>
	/// Most amounts come in pairs ending _Ante and _Hoy, and there are _SA variants of
	/// total_comisiones and total_impuestoXC plus balance_efectivo_SA. The class adds none of them
	/// together, so a total such as int_Valor_a_Entregar holds only what the caller stored.
	/// </summary>
	public class EEntregaEfectivoC
	{
		public decimal rr_ticket_x_pagar_9037 = 0M;
		public decimal int_total_gastos_ante = 0M;
		public decimal int_total_gastos_hoy = 0M;
		public decimal int_total_ticket_pagadoEL = 0M;
		public decimal int_total_ticket_pagadoEO = 0M;
		public decimal int_TicketPagosDelPeriodoEL = 0M;
		public decimal int_TicketPagosDelPeriodoEO = 0M;
		public decimal int_total_ticket_ganadores = 0M;
		public decimal int_total_ticket_vendido = 0M;
		
		private Int64 rr_CantTiket_V = 0L;
		
		private Int64 rr_CantTiket_VH = 0L;
		
		
		public decimal int_total_ticket_venta_hoy = 0M;
		public decimal int_ValorTPagadoDepositadoEL = 0M;
		public decimal int_ValorTPagadoDepositadoEO = 0M;
		public decimal int_ticket_x_pagar = 0M;
		public decimal int_ticket_x_pagar_ante_periodo = 0M;
		public decimal int_ticket_x_pagar_Hoy = 0M;
		public decimal int_total_ticket_depositado = 0M;
		public decimal int_total_ingreso_sin_RecargaTel_Ante = 0M;
		public decimal int_total_ingreso_sin_RecargaTel_Hoy = 0M;
		public decimal int_ingreso_tarde_dia_actual = 0M;
		public decimal int_ingreso_tarde_dia_ult_entrega = 0M;
		public decimal int_total_recarga_Ante = 0M;
		public decimal int_total_recarga_Hoy = 0M;
		public decimal int_total_boleto_Ante = 0M;
		public decimal int_total_boleto_Hoy = 0M;
		public decimal int_total_tel_ps_Ante = 0M;
		public decimal int_total_tel_ps_Hoy = 0M;
		public decimal int_total_electricidad_Ante = 0M;
		public decimal int_total_electricidad_Hoy = 0M;
		public decimal int_total_agua_Ante = 0M;
		public decimal int_total_agua_Hoy = 0M;
		public decimal int_total_cable_Ante = 0M;
		public decimal int_total_cable_Hoy = 0M;
		public decimal int_total_seguro_Ante = 0M;
		public decimal int_total_seguro_Hoy = 0M;
		public decimal int_Valor_EnCaja = 0M;
		public decimal int_ValorEnCajaAntePeriodo = 0M;
		public decimal int_Valor_a_Entregar = 0M;
		public decimal int_gasto_ptl = 0M;
		public decimal int_t_egresos_x_pago = 0M;
		
		private Int64 rr_CantTiket_L = 0L;
		
		public decimal int_total_ticket_venta_Loto = 0M;
		
		public decimal int_total_ticket_depositado_Hoy = 0M;
		public decimal int_ValorTPagadoDepositadoEL_Hoy = 0M;
		public decimal int_ValorTPagadoDepositadoEO_Hoy = 0M;
		public decimal int_TicketPagosDelPeriodoEO_Hoy = 0M;
		public decimal int_gasto_ptl_Hoy = 0M;
		public decimal total_comisiones_SA = 0M;
		public decimal total_comisiones = 0M;
		public decimal total_impuestoXC_SA = 0M;
		public decimal total_impuestoXC = 0M;
		public decimal balance_efectivo_SA = 0M;
		public decimal balance_participacion = 0M;
		
		
	}
}
