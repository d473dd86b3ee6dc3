using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;

namespace TELVADEX
{
    public partial class CNL_TT
    {
        public string Inserta_Ticket_V03(string ii_MyDB, bool ii_MyServerPasarela, ty_EGlobales_00GN ii_EGlobales_00GN, string ii_CodigoValidacionOffline,
            ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, List<ty_EGlobales_04GN> ii_LEGlobales_04GN,
            List<ty_EGlobales_05GN> ii_LEGlobales_05GN, List<ty_EGlobales_07GN> ii_LEGlobales_07GN, ty_EGlobales_17GN ii_EGlobales_17GN,
            List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN, List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            List<E_Sorteo> ii_LESorteo, List<E_Reg9047b> ii_LEReg9047b, List<ty_ELoteria> ii_LELoteria, List<ty_ECGeneral> ii_LECGeneral, 
            DateTime ii_Fecha, ty_EEntrada ii_EEntrada, int ii_TimeOut,
           ref E_Reg9411 rr_Reg9411)
        {
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            CNL_DB x_CNL_DB = new CNL_DB();
            CNL_HA x_CNL_HA = new CNL_HA();
            
            
            DateTime x_Fecha = ii_Fecha;
            string[] x_MyAExtra_Z = x_CNL_DB.aa_AExtra_Z;
            string[] x_MyAExtra_M = x_CNL_DB.aa_AExtra_M;

            string x_EQuiniela = "";
            ty_ELoteria x_EMLote_Comb = null;
            ty_ELoteria_CD x_EMLote_CD = null;
            ty_EGlobales_01GN x_EGlobales_01GN_H = new ty_EGlobales_01GN();
            E_LNEnviaTrama x_E_LNEnviaTrama = new E_LNEnviaTrama();
            x_E_LNEnviaTrama.Ticket = new E_Ticket();
            x_E_LNEnviaTrama.Ticket.Detalle = new E_Detalle();
            x_E_LNEnviaTrama.Ticket.Detalle.Juego = new List<E_JuegoLN>();
            E_JuegoLN x_E_DetalleJugada = new E_JuegoLN();
            bool x_If_Jugada_Bingo = false;
            bool x_If_Incluye_Bingo = false;
            bool FvIf_Es_Bingo = false;
            bool x_If_Incluye_Bingo_Estndar = false;
            bool x_If_Salvador_Origen = false;

            string x_GLocalesSQL_Loterias11GN = x_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string x_FechaJuegaTrama = "";
            string x_FechaJuegaForv = "";
            string _time = x_Fecha.ToString("HHmmss");
            bool x_SiJuego = false;
            
            String x_Usuario = ii_EEntrada.Usuario.ToString().ToUpper().Trim() ;

            List<ty_EESQL> x_EESQL = new List<ty_EESQL>();
            ty_EESQL x_EESQL_Juego = new ty_EESQL();
            ty_EESQL x_EESQL_Fact = new ty_EESQL();
            string x_Error = "";

            long z_Cantidad = 0;

            string x_Trama = ii_EEntrada.Data.ToString().Trim();
            string w_G_Mensaje_number = "";
            string x_GMensaje_number = "";
            string x_SQL = "";

            int x_GCorrelativo = 0;
            int x_GJugada = 0;
            int x_GJugada2 = 0;
            int x_GJugada3 = 0;
            int x_GJugada4 = 0;
            int x_GJugada5 = 0;
            int x_GJugada6 = 0;
            int x_GJugada7 = 0;
            int x_GJugada8 = 0;
            int x_GJugada9 = 0;
            int x_GJugada10 = 0;

            decimal x_Valor = 0;
            decimal x_Precio = 0;
            try
            {
                string[] x_xlinea = x_Trama.Split('$');
                int x_len_dl = x_xlinea.Length;
                if (x_len_dl < 2)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama No Esta Completa%";
                }
                string[] xxx_Juego = x_xlinea[0].Split('|');
                int x_Z_Cant_Campos_dl = xxx_Juego.Length;
                if (x_Z_Cant_Campos_dl !=  20)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama Genaral No Esta Completa%";
                }
                string x_Letra = "";

                // Valida Objeto
                xxx_Juego[0] = xxx_Juego[0].ToString().ToLower().Trim();

                if (xxx_Juego[0] != "g")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama Genaral No Empieza Completamente%";
                }
                string x_GEstacion = xxx_Juego[1].ToString().ToUpper().Trim();
                int x_GBanca = x_Lib_BELRELOR.val_qui_I(xxx_Juego[2].ToString());
                string x_Serial = xxx_Juego[3].ToString().ToUpper().Trim();
                rr_Reg9411.peti_serial_9411 = x_Serial;
                x_FechaJuegaTrama = xxx_Juego[4].ToString().ToUpper().Trim();
                if (x_FechaJuegaTrama.Length != 8)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "02";
                    return "@02#IT#No Pudo Leer La Fecha De Juego%";
                }

                x_FechaJuegaForv = x_FechaJuegaTrama.Substring(0, 4) + "/" + x_FechaJuegaTrama.Substring(4, 2) + "/" + x_FechaJuegaTrama.Substring(6, 2);
                DateTime x_FechaJuegaTrama_D;
                try
                {
                    x_FechaJuegaTrama_D = DateTime.Parse(x_FechaJuegaForv);
                }
                catch (Exception) {
                    rr_Reg9411.repuesta_tipo_9411 = "02";
                    return "@02#IT#No Pudo Leer La Fecha De Juego%";
                }
                string x_Futurista = "";
                string x_Hoy = xxx_Juego[5].ToUpper();
                string x_PreVenta = "";
                int x_Menor_Igual = x_Lib_BELRELOR.Compara_Fecha_Parte(ii_Fecha, x_FechaJuegaTrama_D, "F");
                if (x_Menor_Igual >= 0) x_PreVenta = "X";

                // Controla Preventa
                if ( x_Menor_Igual < 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "03";
                    return "@03#IT#La Fecha Del Ticket Es Menor Que La Fecha Del Servidor%";
                }
                if (x_Hoy == "X" && x_PreVenta == "X") x_Futurista = "X";
                bool FvFutirista = x_Lib_BELRELOR.val_qui_B(x_Futurista);
                string x_Fecha_Call = xxx_Juego[6].ToString().ToUpper().Trim();
                string x_GUsuario = xxx_Juego[7].ToString().ToUpper().Trim();
                string x_Grupo_c_numero = xxx_Juego[8].ToString().ToUpper().Trim();
                decimal x_V_Total_01 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[9]);
                string x_GCliente = xxx_Juego[10].ToString().ToUpper().Trim();
                decimal x_V_Total_02 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[11]);
                decimal x_V_Total_03 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[12]);
                decimal x_V_Total_04 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[13]);
                string x_GGtoken = xxx_Juego[14].ToString().ToUpper().Trim();
                string x_GSocio = xxx_Juego[15].ToString().ToUpper().Trim();
                decimal x_V_Total_05 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[16]);
                string x_Juego_Parientes = xxx_Juego[17].ToString().ToUpper().Trim();
                int x_NSorteoFuturista = x_Lib_BELRELOR.val_qui_I(xxx_Juego[18]);
                string x_PideAutorizacion = xxx_Juego[19].ToString().ToUpper().Trim(); 
                bool FvNAutorizaTrama = false;

                // Valores de la trama para las sentencias SQL
                string x_SQL_Estacion = x_GEstacion.Replace("'", "''");
                string x_SQL_Serial = x_Serial.Replace("'", "''");
                string x_SQL_Sec_Ticket = x_Fecha_Call.Replace("'", "''");
                string x_SQL_GUsuario = x_GUsuario.Replace("'", "''");
                string x_SQL_Grupo = x_Grupo_c_numero.Replace("'", "''");
                string x_SQL_Usuario = ii_EEntrada.Usuario.ToString().Replace("'", "''");

                if (ii_EGlobales_00GN.if_NecAutorizacion == true && x_PideAutorizacion != "") FvNAutorizaTrama = true;
                FvIf_Es_Bingo = if_Es_Bingo(x_Juego_Parientes);
                if (FvIf_Es_Bingo == true) FvNAutorizaTrama = true;

                long x_Sec_DocumentoForF =0 ;
                string x_SecParientesForF ="";
                x_SiJuego = x_CNL_DB.Lee_Sec_Est_E(  x_GEstacion, x_Fecha_Call , ref x_Sec_DocumentoForF, ref x_SecParientesForF );
                if(x_SiJuego == false)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "04";
                    return "@04#IT#La Secuencia " + x_Fecha_Call + " No Esta Definida en Esta Estacion %";
                }

                E_reg9201a x_EDescuento = new E_reg9201a();
                List<E_reg9201a> x_LEDescuento = x_CNL_DB.Lee_Conf_Descuento_Cliente(x_GCliente, "*");

                List<ty_ELoteria> x_LEMLote = new List<ty_ELoteria>();
                ty_ECGeneral x_ECGral;
                if (FvIf_Es_Bingo == true || FvIf_Es_Bingo == false && FvFutirista == false)
                {
                    x_LEMLote = x_CNL_DB.Pasa_LELoteria(ii_LELoteria);
                    x_ECGral = x_CNL_DB.Busca_ECGeneral(x_Grupo_c_numero, ii_LECGeneral);
                }
                else
                {
                    if (ii_MyDB == "odb") x_LEMLote = x_CNL_DB.Lee_Loteria_Del_Dia_Local_odb( ii_EGlobales_00GN, ii_LEGlobales_01GN, ii_LEGlobales_07GN, ii_LESorteo , x_FechaJuegaTrama_D);
                    if (ii_MyDB == "pg") x_LEMLote = x_CNL_DB.Lee_Loteria_Del_Dia_Local_pg(ii_EGlobales_00GN, ii_LEGlobales_01GN, x_FechaJuegaTrama_D);

                    List<ty_ECGeneral> w_LECGeneral = new List<ty_ECGeneral>();

                    if (ii_MyDB == "odb") w_LECGeneral = LLena_VentaMax_X_Ticket_odb(x_FechaJuegaTrama_D);
                    if (ii_MyDB == "pg") w_LECGeneral = LLena_VentaMax_X_Ticket_pg(x_FechaJuegaTrama_D);
                    x_ECGral = x_CNL_DB.Busca_ECGeneral(x_Grupo_c_numero, w_LECGeneral);
                    x_CNL_DB.Pasa_Abre_HoraCierre(ref x_LEMLote);
                }

                if (x_ECGral == null)
                {
                    x_ECGral = new ty_ECGeneral();
                    x_ECGral.LEGMaxCant = new List<ty_EGMaxCant>();
                }

                if (x_V_Total_02 < x_ECGral.MinXTicket)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "05";
                    return "@05#IT#El Valor Minimo Del Ticket Debe Ser -> " + x_ECGral.MinXTicket.ToString("###########0") + "%";
                }
                if (x_V_Total_02 > x_ECGral.MaxXTicket)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "06";
                    return "@06#IT#El Valor Maximo Del Ticket Debe Ser -> " + x_ECGral.MaxXTicket.ToString("###########0") + "%";
                }

                ty_EConBanEst x_ConBanEst = x_CNL_DB.Lee_ConBanDEst(x_GEstacion);
                if (x_ConBanEst.statu_9005 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "50";
                    return "@50#IT#La Estacion No Esta Activa% ";
                }
                if (x_ConBanEst.statu_9003 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "51";
                    return "@51#IT#La Banca No Esta Activa% ";
                }
                if (x_ConBanEst.statu_9002 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "52";
                    return "@52#IT#El Consorcio No Esta Activo% ";
                }

                // Estacion de Trabajo
                ty_EEstacion x_EEstacion = x_CNL_DB.Lee_Estacion_Work(x_GEstacion, "T");
                if (x_EEstacion == null)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "07";
                    return "@07#IT#No Pudo Leer Los Controles De Esta Estacion%";
                }

                string w_LinkAlias = x_CNL_DB.Busca_EReg9047b(x_ConBanEst.consorcio_9002, ii_LEReg9047b);
                ty_EGlobales_01GN x_EGlobales_01GN = x_CNL_DB.Busca_EGlobales_01GN(x_ConBanEst.consorcio_9002, ii_LEGlobales_01GN);

                decimal x_GOpcional = 0;
                decimal V_PreciTota_Q = 0;
                decimal V_Total_Opcional = 0;
                decimal V_Total_Q = 0;
                decimal V_Total_P = 0;
                decimal V_Total_T = 0;
                decimal V_Total_TD = 0;
                decimal V_Total_P3C = 0;
                decimal V_Total_P3D = 0;
                decimal V_Total_P4C = 0;
                decimal V_Total_P4D = 0;
                decimal V_Total_CD = 0;

                decimal V_Total_PD = 0;
                decimal V_Total_L04 = 0;
                decimal V_Total_L05 = 0;
                decimal V_Total_L06 = 0;
                decimal V_Total_L07 = 0;
                decimal V_Total_L08 = 0;

                decimal V_Total_S6 = 0;

                decimal V_Total_CC = 0;
                decimal V_Total_JP = 0;

                decimal V_Total_QE = 0;
                decimal V_Total_PE = 0;
                decimal V_Total_PD_E = 0;
                decimal V_Total_TE = 0;
                decimal V_Total_TD_E = 0;
                decimal V_Total_BE = 0;
                decimal V_Total_SE = 0;

                decimal V_Total_BM = 0;
                decimal V_Total_BC = 0;
                decimal V_Total_BI = 0;

                bool if_Existe_Juego = false;

                int x_NJugadas = 0;
                List<ty_EJugada> x_LEJugada = new List<ty_EJugada>();
                ty_EJugada x_EJugada_D = new ty_EJugada();
                List<NL_Est_HA.E_Juego_H> x_NL_Est_HA_ELJuego_HA = new List<NL_Est_HA.E_Juego_H>();
                NL_Est_HA.E_Juego_H x_NL_Est_HA_EJuego_H = new NL_Est_HA.E_Juego_H();

                string w_LinkAlias_Quiniela = "";
                string x_ConsorcioAlias = "";
                List<string> xS_Loterias = new List<string>();
                int w_NJuegos = 0;
                ty_ELoteria x_EMLote = new ty_ELoteria();
                string x_ConsorcioAnte = "";
                int x_Salvador_F_NSorteo = -1;
                DateTime x_ES_NSorteadoForF = new DateTime(1900, 1, 1);
                int x_Salvador_Next_NSorteo = -1;
                bool x_If_Jugada_Encontrada = false;
                int x_FvNS_NSorteo = -1;
                decimal x_Ante_Tiempo = 0;
                x_If_Jugada_Bingo = false;
                x_If_Incluye_Bingo = false;
                x_If_Incluye_Bingo_Estndar = false;

                xS_Loterias.Add(x_Juego_Parientes);
                x_EMLote = x_CNL_DB.Busca_ELoteria(x_Juego_Parientes, x_LEMLote);

                if (x_EMLote == null)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "08";
                    return "@08#IT#No Encontro Loteria, En La Pasarela " + x_Juego_Parientes.Trim() + "%";
                }
                if (FvNAutorizaTrama == false)
                {
                    if (x_CNL_DB.Busca_GrupoLot_NoVentaLocal(x_EMLote.grupo_9007, ii_EGlobales_00GN.LGrupoLot_NoVentaLocal) == true)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "80";
                        return "@80#IT#Esta Loteria No Se Puede Vender Local " + x_Juego_Parientes.Trim() + "%";
                    }
                }

                // Descuento Cliente
                x_EDescuento = new E_reg9201a();

                if (x_LEDescuento != null) x_EDescuento = x_CNL_DB.Pasa_DeL_R9201a(x_EMLote.grupo_9007, x_LEDescuento);
                if (FvIf_Es_Bingo == true || x_EMLote.consorcio_a_9007b == "")
                {
                    x_ConsorcioAlias = "";
                    x_If_Jugada_Encontrada = false;

                    if (x_EMLote.consorcio_a_9007b != "") 
                    { 
                        x_If_Jugada_Encontrada = true;
                    }

                    x_FvNS_NSorteo = -1;
                    x_Ante_Tiempo = 0;
                }
                else
                {
                    if (x_ConsorcioAlias != x_EMLote.consorcio_a_9007b)
                    {
                        x_ConsorcioAlias = x_EMLote.consorcio_a_9007b;
                        x_If_Jugada_Encontrada = false;
                        x_FvNS_NSorteo = -1;
                        x_Ante_Tiempo = 0;

                        // Esta primera esta por consorcio
                        if (x_EMLote.consorcio_a_9007b != aa_EVGlobales.Consorcio_LN)
                        {
                            if (x_CNL_DB.Lee_Loteria_DeOtroConsorcio(x_EMLote, ii_LEGlobales_01GN, ref x_FvNS_NSorteo, ref x_Ante_Tiempo) == false || x_FvNS_NSorteo <= 0)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "09";
                                return "@09#IT#No Pudo Leer Esta Loteria De Otro Consorcio " + x_Juego_Parientes.Trim() + "%";
                            }
                        }

                        x_If_Jugada_Encontrada = true;
                        x_Salvador_F_NSorteo = x_FvNS_NSorteo;
                    }                    
                }

                // Busco el numero de sorteo local
                if (FvIf_Es_Bingo == true || x_If_Jugada_Encontrada == false || x_EMLote.consorcio_a_9007b == aa_EVGlobales.Consorcio_LN)
                {

                    x_Salvador_F_NSorteo = 0;
                    x_ES_NSorteadoForF = new DateTime(1900, 1, 1);
                    
                    if (FvIf_Es_Bingo == false)
                    {
                        if (x_CNL_DB.Grupo_Lot_Activo(x_EMLote.grupo_9007, ref x_Salvador_F_NSorteo, ref x_ES_NSorteadoForF) == false)
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "10";
                            return "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_Juego_Parientes.Trim() + "%";
                        }
                        x_If_Salvador_Origen = true;
                    }
                    else
                    {
                        E_Sorteo x_ETNSorteo = x_CNL_DB.Busca_EGlobales_07GN(x_EMLote.grupo_9007, ii_LEGlobales_07GN, ii_LESorteo);
                        x_Salvador_F_NSorteo = x_ETNSorteo.numerosorteo;
                        x_ES_NSorteadoForF = x_ETNSorteo.fechasorteo;
                    }

                    if (x_Salvador_F_NSorteo < 1)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "11";
                        return "@11#IT#No Pudo Leer Numero De Sorteo % ";
                    }
                    if (x_EMLote.grupo_9007 != "LLR" && FvIf_Es_Bingo == false)
                    {
                        // Loto le doy un margen
                        x_ES_NSorteadoForF = x_ES_NSorteadoForF.AddSeconds((double)x_EMLote.seg_desp_premio_9007b);
                        if (x_ES_NSorteadoForF > ii_Fecha)
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "10";
                            return "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos... " + x_Juego_Parientes.Trim() + "%";
                        }
                    }

                    x_If_Jugada_Encontrada = true;
                }

                // Quinielon Segundo busco nsorteo
                if (FvIf_Es_Bingo == false && x_If_Jugada_Encontrada == false && w_LinkAlias != "" && x_EGlobales_01GN.consorcio_a_01GN != "")
                {
                    x_ConsorcioAlias = x_EGlobales_01GN.consorcio_a_01GN;
                    x_If_Jugada_Encontrada = false;
                    x_FvNS_NSorteo = -1;
                    x_Ante_Tiempo = 0;

                    if (Lee_Loteria_Usa_9047b(x_EMLote, x_EGlobales_01GN, x_GEstacion, w_LinkAlias, ref x_FvNS_NSorteo, ref x_Ante_Tiempo) == false || x_FvNS_NSorteo <= 0)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "09";
                        return "@09#IT#No Pudo Leer Esta Loteria De Otro Consorcio " + x_Juego_Parientes.Trim() + "%";
                    }

                    x_If_Jugada_Encontrada = true;
                    x_Salvador_F_NSorteo = x_FvNS_NSorteo;
                }

                if (x_Salvador_F_NSorteo <= 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "11";
                    return "@11#IT#No Pudo Leer Numero De Sorteo % ";
                }

                x_Salvador_Next_NSorteo = x_Salvador_F_NSorteo + 1;

                // Saber a que sorteo apuesta
                if (FvFutirista == true)
                {
                    if (x_NSorteoFuturista <= x_Salvador_F_NSorteo)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "12";
                        return "@12#IT#El Numero De Sorteo Futurista ( " + x_NSorteoFuturista + " )  Tiene Que Ser Mayor Al Actual: ( " + x_Salvador_F_NSorteo + ") % ";
                    }
                    x_Salvador_F_NSorteo = x_NSorteoFuturista - 1;
                    x_Salvador_Next_NSorteo = x_NSorteoFuturista;
                }
                x_GMensaje_number = x_xlinea[1];

                // Para busca el usuario para la venta
                if ( FvNAutorizaTrama == true)
                {
                    // Aqui eats cuando es que es por autorizacion
                    w_G_Mensaje_number = x_xlinea[1];

                    if (x_ConsorcioAnte == "" && x_EMLote.consorcio_a_9007b != "") x_ConsorcioAnte = x_EMLote.consorcio_a_9007b.Trim();

                    string x_Grupo_H_EGlobales;
                    x_Grupo_H_EGlobales = x_CNL_DB.Busca_EGlobales_19GN(x_ConsorcioAnte, x_ConBanEst.consorcio_9002, ii_LEGlobales_19GN);
                    if(x_Grupo_H_EGlobales != "") x_EGlobales_01GN_H = x_CNL_DB.Busca_EGlobales_01GN(x_Grupo_H_EGlobales, ii_LEGlobales_01GN);
                    else x_EGlobales_01GN_H = x_CNL_DB.Busca_EGlobales_01GN(x_ConsorcioAnte, ii_LEGlobales_01GN);

                    if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                    {

                        x_E_LNEnviaTrama.Ticket.CodigoConsorcio = x_EGlobales_01GN_H.consorcio_alla_01GN;
                        x_E_LNEnviaTrama.Ticket.CodigoAgencia = x_GEstacion;
                        x_E_LNEnviaTrama.Ticket.NombreAgencia = ii_EGlobales_00GN.Nombre_Banca;
                        x_E_LNEnviaTrama.Ticket.CodigoCaja = x_GEstacion;
                        x_E_LNEnviaTrama.Ticket.NombreSupervisor = "NA";
                        x_E_LNEnviaTrama.Ticket.CedulaSupervisor = "NA";
                        x_E_LNEnviaTrama.Ticket.NombreCajero = "NA";
                        x_E_LNEnviaTrama.Ticket.CedulaCajero = "NA";
                        x_E_LNEnviaTrama.Ticket.NoTicket = ii_EEntrada.Serial;
                        x_E_LNEnviaTrama.Ticket.MontoJugada = 0;
                        x_E_LNEnviaTrama.Ticket.Fecha = x_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }

                string x_GLoteria = "";
                string x_GCombDir = "";
                string w_TipoCorNuClN = "";

                for (int i = 1; i < x_len_dl; i++)
                {
                    w_NJuegos = i - 1;
                    x_EJugada_D = new ty_EJugada();
                    x_NL_Est_HA_EJuego_H = new NL_Est_HA.E_Juego_H();
                    w_LinkAlias_Quiniela = "";
                    string[] xlinea = x_xlinea[i].Split('|');
                    int x_Cant_Campos = xlinea.Length;
                    if (x_Cant_Campos < 5)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return "@01#IT#La Trama En Detalle No Esta Completa%";
                    }

                    string xx = xlinea[0].ToLower().Trim();
                    if (xx == "bm" || xx == "bc" || xx == "bi") { x_If_Incluye_Bingo = true; x_If_Incluye_Bingo_Estndar = true; }
                    
                    x_GLoteria = xlinea[2].ToString().ToUpper().Trim();
                    if (x_Juego_Parientes != x_GLoteria)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "32";
                        return ("@32#IT#Problema Con La Loteria En La Jugada%");
                    }
                    if (i > 1) x_GMensaje_number = x_GMensaje_number + "$" + x_xlinea[i];
                    if (i > 1 && FvNAutorizaTrama == true) w_G_Mensaje_number = w_G_Mensaje_number + "$" + x_xlinea[i];

                    if_Existe_Juego = false;
                    // De acuerdo a la loteria, Proceso la tajugada
                    string tipo = xlinea[0].ToLower();
                        switch (tipo)
                        {
                            case "q":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Quiniela, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_qui_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Quiniela, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GOpcional = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Quiniela, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014f";
                                x_EESQL_Juego.PStore = "IQui";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GOpcional.ToString() + "," + x_Valor.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "Q", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_Q = V_Total_Q + x_Valor;
                                V_PreciTota_Q = x_Precio;
                                V_Total_Opcional = V_Total_Opcional + x_GOpcional;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "p":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Pale, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pale_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014g";

                                x_EESQL_Juego.PStore = "IPal";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "P", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P = V_Total_P + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "pd":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Pale Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pd_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Directo, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014k";

                                x_EESQL_Juego.PStore = "IPD";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PD = V_Total_PD + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "t":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_tri_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta, No Esta Activa Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014h";

                                x_EESQL_Juego.PStore = "ITri";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "T", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_T = V_Total_T + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            case "td":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Directa No Esta Completa%";
                                }
                                if (x_EEstacion.activa_td_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Directa, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Directa, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014m";

                                x_EESQL_Juego.PStore = "ITD";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TD = V_Total_TD + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "3c":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Pega 3 Combinado, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p3c_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Tres Combinado, No Esta Activa Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Tres Combinado, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014i";

                                x_EESQL_Juego.PStore = "IP3C";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "3C", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P3C = V_Total_P3C + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            case "3d":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Pega 3 Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p3d_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Tres Directo, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Tres Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014j";

                                x_EESQL_Juego.PStore = "IP3D";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "3D", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P3D = V_Total_P3D + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            case "4c":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Pega Cuatro Combinado, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p4c_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Cuatro Combinado, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, 0);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, 0);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, 0);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 10, 0);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());
                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Cuatro Combinado, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0") + "-" + x_GJugada4.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014n";

                                x_EESQL_Juego.PStore = "IP4C";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "4C", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P4C = V_Total_P4C + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            case "4d":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Pega Cuatro Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p4d_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Cuatro Directo, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, 0);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, 0);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, 0);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 10, 0);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Cuatro Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0") + "-" + x_GJugada4.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014o";

                                x_EESQL_Juego.PStore = "IP4D";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "4D", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P4D = V_Total_P4D + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            case "cd":
                                if (x_Cant_Campos != 6)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Combinacion Directa, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_comb_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Combinaciones, No Estan Activas Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString().ToUpper();
                                x_GCombDir = xlinea[3].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());

                                // Cache de la loteria
                                if (x_EQuiniela != x_GLoteria)
                                {
                                    x_EQuiniela = x_GLoteria;
                                    x_EMLote_Comb = x_CNL_DB.Busca_ELoteria(x_GLoteria, x_LEMLote);
                                }
                                x_EMLote_CD = x_CNL_DB.Busca_ELoteria_CD(x_GCombDir, x_EMLote_Comb);

                                if (x_EMLote_CD == null)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#No Pudo Leer Combinacion, " + x_GCombDir + " En Linea " + x_GCorrelativo.ToString() + "%";
                                }

                                w_TipoCorNuClN = x_Lib_BELRELOR.busca_MoM(x_EMLote_CD.NJugada_9009ba);
                                x_NJugadas += 1;
                                V_Total_CD = V_Total_CD + x_Valor;

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.clave = x_GCombDir;
                                x_EJugada_D.Premio = x_EMLote_CD.Premio_9009ba;
                                x_EJugada_D.NInicial = x_EMLote_CD.NInicial_9009ba;
                                x_EJugada_D.NFinal = x_EMLote_CD.NFinal_9009ba;
                                x_EJugada_D.tipo_MoM = w_TipoCorNuClN;
                                x_EJugada_D.tipo_CPI = x_EMLote_CD.tipo_CPI_9009ba;
                                x_EJugada_D.apostado = x_EMLote_CD.apostado_9009ba;
                                x_EJugada_D.ganado = x_EMLote_CD.ganado_9009ba;
                                x_EJugada_D.query_especial = x_EMLote_CD.query_especial_9009ba;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Combinaciones, No Estan Activas En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_EMLote_CD.query_especial_9009ba;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014e";
                                x_EESQL_Juego.PStore = "ICE";
                                x_EESQL_Juego.Data = "'" + x_GLoteria.Replace("'", "''") + "','" + x_SQL_Grupo + "'" + "," + "'" + x_FechaJuegaForv + "','" + x_GCombDir.ToString().Replace("'", "''") + "'," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "CD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                // Paso 2 insert intermedio 
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014d";
                                x_EESQL_Juego.PStore = "ICN";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + "'" + x_GCombDir.ToString().Replace("'", "''") + "'" + "," + "'" + x_EMLote_CD.tipo_CPI_9009ba + "'" + "," + "'" + x_EMLote_CD.query_especial_9009ba + "'" + "," + x_EMLote_CD.Premio_9009ba.ToString() + "," + x_EMLote_CD.NInicial_9009ba.ToString() + "," + x_EMLote_CD.NFinal_9009ba.ToString() + "," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ea";
                                x_EESQL_Juego.PStore = "ICN_EA";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + "'" + x_SQL_Grupo + "','A','" + x_FechaJuegaForv + "'" + "," + "'" + x_GCombDir.ToString().Replace("'", "''") + "'" + "," + "'" + w_TipoCorNuClN.ToString() + "'" + "," + "'" + x_EMLote_CD.tipo_CPI_9009ba + "'" + "," + x_EMLote_CD.Premio_9009ba.ToString() + "," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "l4":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 4, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L04_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 4, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 4, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014p";
                                x_EESQL_Juego.PStore = "IL4";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L4", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L04 = V_Total_L04 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "l5":
                                if (x_Cant_Campos != 10)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 5, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L05_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 5, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 5, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014q";
                                x_EESQL_Juego.PStore = "IL5";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L5", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L05 = V_Total_L05 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "l6":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 6, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L06_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 6, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 6, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014r";
                                x_EESQL_Juego.PStore = "IL6";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L6", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L06 = V_Total_L06 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "l7":
                                if (x_Cant_Campos != 12)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 7, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L07_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 7, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[11].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 7, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014s";
                                x_EESQL_Juego.PStore = "IL7";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L7", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L07 = V_Total_L07 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "l8":
                                if (x_Cant_Campos != 13)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 8, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L08_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 8, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada8 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[10], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[11].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[12].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.N08 = x_GJugada8;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 8, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00") + "-" + x_GJugada8.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014t";
                                x_EESQL_Juego.PStore = "IL8";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_GJugada8.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L8", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L08 = V_Total_L08 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "s6":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Super Loto de 6, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_s6_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Super Loto de 6, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Super Loto de 6, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014v";
                                x_EESQL_Juego.PStore = "IS6";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "S6", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_S6 = V_Total_S6 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "cc":
                                if (x_Cant_Campos != 15)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Cash Club, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_cc_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Cash Club, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada8 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[10], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada9 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[11], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada10 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[12], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[13].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[14].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.N08 = x_GJugada8;
                                x_EJugada_D.N09 = x_GJugada9;
                                x_EJugada_D.N10 = x_GJugada10;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Cash Club, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00") + "-" + x_GJugada8.ToString("00") + "-" + x_GJugada9.ToString("00") + "-" + x_GJugada10.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014u";
                                x_EESQL_Juego.PStore = "ICC";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_GJugada8.ToString() + "," + x_GJugada9.ToString() + "," + x_GJugada10.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "CC", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_CC = V_Total_CC + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "jp":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Jack Pot, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_jp_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Jack Pot, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.val_qui_I(xlinea[3]);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_GJugada5 = x_Lib_BELRELOR.val_qui_I(xlinea[7]);
                                x_GJugada6 = x_Lib_BELRELOR.val_qui_I(xlinea[8]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Jack Pot, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014y";
                                x_EESQL_Juego.PStore = "IJP";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "JP", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_JP = V_Total_JP + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "qe":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Quiniela Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_q_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Quiniela Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Quiniela Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada2, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014fa";
                                x_EESQL_Juego.PStore = "IQE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "QE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_QE = V_Total_QE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "pe":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Pale Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada3, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ga";
                                x_EESQL_Juego.PStore = "IPE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PE = V_Total_PE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "pde":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Pale Directa Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pd_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Directo Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4],100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Directo Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada3, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ka";
                                x_EESQL_Juego.PStore = "IPDE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PDE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PD_E = V_Total_PD_E + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "te":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_t_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3],100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada4, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ha";
                                x_EESQL_Juego.PStore = "ITE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TE = V_Total_TE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "tde":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Directa Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_td_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Directa Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Directa Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada4, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ma";
                                x_EESQL_Juego.PStore = "ITDE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TDE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TD_E = V_Total_TD_E + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "be":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Billete Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_b_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Billete Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.val_qui_I(xlinea[3]);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_GJugada5 = x_Lib_BELRELOR.val_qui_I(xlinea[7]);
                                x_GJugada6 = x_Lib_BELRELOR.val_qui_I(xlinea[8]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Billete Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ya";
                                x_EESQL_Juego.PStore = "IBE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_BE = V_Total_BE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                    
                            case "bm":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Millonario, No Esta Activa Para Esta Estacion%";
                                }
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wa";
                                x_EESQL_Juego.PStore = "IBM";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wa";
                                x_EESQL_Fact.PStore = "IBM";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BM", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BM = V_Total_BM + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "bc":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Car, No Esta Activa Para Esta Estacion%";
                                }
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wb";
                                x_EESQL_Juego.PStore = "IBC";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wb";
                                x_EESQL_Fact.PStore = "IBC";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BC", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BC = V_Total_BC + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            case "bi":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Inmobiliario, No Esta Activa Para Esta Estacion%";
                                }
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wc";
                                x_EESQL_Juego.PStore = "IBI";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wc";
                                x_EESQL_Fact.PStore = "IBI";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BI", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BI = V_Total_BI + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                    }

                    if (!if_Existe_Juego)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return "@01#IT# ( " + xlinea[0] + " ), No Se Reconoce Esta Jugada%";
                    }
                }

                if (x_EESQL.Count() <= 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama De Detalle, No Tiene Dato%";
                }
                string xNU3 = "";

                // Validar Totales
                decimal V_TotalFy = V_Total_Q + V_Total_P + V_Total_T + V_Total_TD + V_Total_P3C + V_Total_P3D + V_Total_P4C + V_Total_P4D + V_Total_CD + V_Total_PD;
                V_TotalFy += V_Total_L04 + V_Total_L05 + V_Total_L06 + V_Total_L07 + V_Total_L08 + V_Total_S6 + V_Total_CC + V_Total_JP + V_Total_QE + V_Total_PE;
                V_TotalFy += V_Total_PD_E + V_Total_TE + V_Total_TD_E + V_Total_BE + V_Total_SE + V_Total_BM + V_Total_BC + V_Total_BI;
                if (x_V_Total_02 != V_TotalFy)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return ("@01#IT#El Total del ticket, Es Diferente Al Genarado Por La Central%");
                }

                // Calculo el descuento
                decimal V_TotalDesc = 0;
                if (x_EDescuento != null)
                {
                    V_TotalDesc += V_Total_Q * x_EDescuento.p_desc_quiniela_9201a;
                    V_TotalDesc += V_Total_P * x_EDescuento.p_desc_pale_9201a;
                    V_TotalDesc += V_Total_T * x_EDescuento.p_desc_tripleta_9201a;

                    V_TotalDesc += V_Total_TD * x_EDescuento.p_desc_td_9201a;
                    V_TotalDesc += V_Total_P3C * x_EDescuento.p_desc_p3c_9201a;
                    V_TotalDesc += V_Total_P3D * x_EDescuento.p_desc_p3d_9201a;
                    V_TotalDesc += V_Total_P4C * x_EDescuento.p_desc_p4c_9201a;
                    V_TotalDesc += V_Total_P4D * x_EDescuento.p_desc_p4d_9201a;

                    V_TotalDesc += V_Total_CD * x_EDescuento.p_desc_combinado_9201a;
                    V_TotalDesc += V_Total_PD * x_EDescuento.p_desc_pd_9201a;

                    V_TotalDesc += V_Total_L04 * x_EDescuento.p_desc_L04_9201a;
                    V_TotalDesc += V_Total_L05 * x_EDescuento.p_desc_L05_9201a;
                    V_TotalDesc += V_Total_L06 * x_EDescuento.p_desc_L06_9201a;
                    V_TotalDesc += V_Total_L07 * x_EDescuento.p_desc_L07_9201a;
                    V_TotalDesc += V_Total_L08 * x_EDescuento.p_desc_L08_9201a;

                    V_TotalDesc += V_Total_S6 * x_EDescuento.p_desc_s6_9201a;

                    V_TotalDesc += V_Total_CC * x_EDescuento.p_desc_cc_9201a;
                    V_TotalDesc += V_Total_JP * x_EDescuento.p_desc_jp_9201a;

                    V_TotalDesc += V_Total_QE * x_EDescuento.p_desc_q_e_9201a;
                    V_TotalDesc += V_Total_PE * x_EDescuento.p_desc_p_e_9201a;
                    V_TotalDesc += V_Total_PD_E * x_EDescuento.p_desc_pd_e_9201a;
                    V_TotalDesc += V_Total_TE * x_EDescuento.p_desc_t_e_9201a;
                    V_TotalDesc += V_Total_TD_E * x_EDescuento.p_desc_td_e_9201a;
                    V_TotalDesc += V_Total_BE * x_EDescuento.p_desc_b_e_9201a;
                    V_TotalDesc += V_Total_SE * x_EDescuento.p_desc_s_e_9201a;

                    V_TotalDesc += V_Total_BM * x_EDescuento.p_desc_bm_9201a;
                    V_TotalDesc += V_Total_BC * x_EDescuento.p_desc_bc_9201a;
                    V_TotalDesc += V_Total_BI * x_EDescuento.p_desc_bi_9201a;
                }

                // calcula venta
                decimal x_VentaMax = x_EEstacion.TVenta_0;
                if (x_GBanca == 6 || x_GBanca == 11 || x_GBanca == 13 || x_GBanca == 15) x_VentaMax = x_EEstacion.TVenta_9;
                if (x_VentaMax + x_V_Total_02 > x_EEstacion.max_vt_9005)
                {
                    decimal Xami = (x_VentaMax + x_V_Total_02) - x_EEstacion.max_vt_9005;
                    rr_Reg9411.repuesta_tipo_9411 = "14";
                    return ("@14#IT#En Esta Estacion, Con Esta Jugada, Excede La Venta Del Dia En: " + Xami.ToString("####,###,##0") + "%");
                }

                ty_EJugada[] xeJugadasAgrupar = x_LEJugada.ToArray();
                int fym = xeJugadasAgrupar.Length;
                for (int i = 0; i < fym - 1; i++)
                {
                    if (xeJugadasAgrupar[i].tipo != "")
                    {
                        for (int i1 = i + 1; i1 < fym; i1++)
                        {
                            if (xeJugadasAgrupar[i].tipo == xeJugadasAgrupar[i1].tipo && xeJugadasAgrupar[i].loteria == xeJugadasAgrupar[i1].loteria
                                && xeJugadasAgrupar[i].clave == xeJugadasAgrupar[i1].clave
                                && xeJugadasAgrupar[i].N01 == xeJugadasAgrupar[i1].N01
                                && xeJugadasAgrupar[i].N02 == xeJugadasAgrupar[i1].N02
                                && xeJugadasAgrupar[i].N03 == xeJugadasAgrupar[i1].N03
                                && xeJugadasAgrupar[i].N04 == xeJugadasAgrupar[i1].N04
                                && xeJugadasAgrupar[i].N05 == xeJugadasAgrupar[i1].N05
                                && xeJugadasAgrupar[i].N06 == xeJugadasAgrupar[i1].N06
                                && xeJugadasAgrupar[i].N07 == xeJugadasAgrupar[i1].N07
                                && xeJugadasAgrupar[i].N08 == xeJugadasAgrupar[i1].N08)
                            {

                                xeJugadasAgrupar[i].valor = xeJugadasAgrupar[i].valor + xeJugadasAgrupar[i1].valor;

                                xeJugadasAgrupar[i1].tipo = "";
                                xeJugadasAgrupar[i1].valor = 0;


                            }
                        }
                    }
                }

                string[] xeLoterias = xS_Loterias.ToArray();
                string x_Loterias = "";

                fym = xeLoterias.Length;
                for (int i = 0; i < fym; i++)
                {
                    if (xeLoterias[i] != "")
                    {
                        for (int i1 = i + 1; i1 < fym; i1++)
                        {
                            if (xeLoterias[i] == xeLoterias[i1])
                            {
                                xeLoterias[i1] = "";
                            }
                        }
                        if (x_Loterias == "") x_Loterias = "'" + xeLoterias[i].Replace("'", "''") + "'";
                        else x_Loterias = x_Loterias + "," + "'" + xeLoterias[i].Replace("'", "''") + "'";
                    }
                }

                string w_Sec_pal = "";
                x_Error = Chequea_Jugadas(x_GBanca, x_GEstacion, x_Grupo_c_numero, ii_Fecha, x_FechaJuegaTrama_D, xeJugadasAgrupar, x_EEstacion, x_LEMLote, x_ECGral, ii_LEGlobales_04GN, x_Loterias, x_V_Total_02, ref w_Sec_pal);
                if (x_Error != "")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "15";
                    return ("@15#IT#04 " + x_Error.Trim() + "%");
                }

                string xTramax_Y = "";
                string xTramax_Y1 = "";
                if (x_EGlobales_01GN_H.consorcio_a_01GN != "")
                {
                    if (x_EGlobales_01GN_H.consorcio_a_01GN != aa_EVGlobales.Consorcio_LN)
                    {
                        string xTramax_X = "g" + "|" + x_EGlobales_01GN_H.estacion_a_01GN + "|" + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "|" + x_Serial
                        + "|" + x_FechaJuegaTrama + "|" + x_Futurista + "|" + x_EGlobales_01GN_H.sec_ticket_01GN + "|" + x_GUsuario + "|" + x_EGlobales_01GN_H.grupo_c_numero_01GN + "|" + x_V_Total_01.ToString() + "|" + x_GCliente + "|"
                        + x_V_Total_02.ToString() + "|" + x_V_Total_03.ToString() + "|" + x_V_Total_04.ToString() + "|" + x_GGtoken + "|" + x_GSocio + "|"
                        + x_V_Total_05.ToString() + "|" + x_Juego_Parientes + "|" + x_Salvador_Next_NSorteo.ToString() + "|";

                        // Aqui es Donde Autorizo con los datos del Ticket

                        string[] YF_fecha_call = ii_EEntrada.Fecha_C.Split('.');
                        string YF_time = YF_fecha_call[1];
                        string zy = x_Lib_BELRELOR.Decodifica_Esp_P(x_EGlobales_01GN_H.password_a_01GN, x_EGlobales_01GN_H.key_a_01GN);
                        string zx = x_Lib_BELRELOR.Codifica_PWD_P(x_EGlobales_01GN_H.usuario_a_01GN, YF_time);
                        zy = x_Lib_BELRELOR.Codifica_PWD_P(zy, YF_time);

                        string _lo_que_va = ii_EEntrada.cmd + "#" + ii_EEntrada.Tipo + "#" + ii_EEntrada.Serial + "#" + zx + "#" + zy + "#" + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + x_EGlobales_01GN_H.estacion_a_01GN;
                        xTramax_Y = "@" + _lo_que_va + "#" + xTramax_X + "$" + w_G_Mensaje_number + "%";

                        string w_Mini_Letra = x_Lib_BELRELOR.Codigica_String(x_Serial);
                        string w_Letra = "CM";
                        string w_Texto1 = x_Serial + "|" + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "|" + w_Mini_Letra;

                        xTramax_Y1 = "11#CIT#" + ii_EEntrada.Serial + "#" + zx + "#" + zy + "#" + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + x_EGlobales_01GN_H.estacion_a_01GN + "#" + w_Texto1;
                        xTramax_Y1 = "@" + xTramax_Y1 + "%";
                    }
                }

                // Valida que elconsrcio que haya definido en hacienda si el que conecta hacienda
                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && (ii_EGlobales_01GN_H.consorcio_a_01GN == "" || x_NL_Est_HA_ELJuego_HA.Count <= 0))
                {
                    return "@28#IT#Hacienda No Esta Configurada En Este Consorcio%";
                }

                // Se empieza a mirar el documento
                string x_xO_Prefijo = x_Serial;
                rr_Reg9411.repuesta_serial_9411 = x_Serial;
                
                string xStringStr_0 = "";
                string xStringStr_1 = "";

                long x_xO_NroSerialTicket = 0;
                string x_xO_NroSerialTicket_Formateado = "";

                decimal x_SaldoGtosDep = 0;

                x_GCliente = x_GCliente.ToUpper().Trim();
                string x_SQL_Cliente = x_GCliente.Replace("'", "''");
                if (x_GCliente != "" && x_GCliente != "CG")
                {
                    // Saco el balance del cliente
                    string ii = x_CNL_DB.Lee_Cliente_P(x_GCliente, ref x_SaldoGtosDep);
                    if (ii != "") return ii;

                    if (x_SaldoGtosDep < V_TotalFy) return "@28#IT#El Balance De Este Cliente Solo Es De " + x_SaldoGtosDep.ToString() + " %";

                    // Saco la sec_ticket
                    x_SiJuego = x_CNL_DB.Lee_Sec_Est_C(x_GCliente, ii_EGlobales_17GN.sec_tck_local_17GN, ref x_xO_NroSerialTicket, ref x_xO_NroSerialTicket_Formateado);
                    if (x_xO_NroSerialTicket == -1) return ("@28#IT#No Pudo Leer Secuencia De Hacer Ticket Para Este Cliente %");

                }
                // Iniciar Transaccion
                using (OleDbConnection z_Connection_01 = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        z_Connection_01.Open();
                        OleDbTransaction z_Transaction_01 = z_Connection_01.BeginTransaction();
                        OleDbCommand z_Command_01 = z_Connection_01.CreateCommand();
                        z_Command_01.Transaction = z_Transaction_01;
                        if (ii_TimeOut > 0) z_Command_01.CommandTimeout = ii_TimeOut;

                        int xNcuantos = 0;
                        bool xIf10_Iserted;

                        if (ii_MyServerPasarela == true)
                        {
                            OleDbDataAdapter xda_10 = new OleDbDataAdapter();
                            DataTable d101 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
                            z_Command_01.CommandText = "GSQID01";
                            xda_10.SelectCommand = z_Command_01;
                            xda_10.Fill(d101);
                            z_Cantidad = d101.Rows.Count;
                            if (z_Cantidad <= 0)
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception)
                                {

                                }
                                rr_Reg9411.repuesta_tipo_9411 = "23";
                                return ("@23#IT#No Pudo Genaral Serial En El Servidor De Pasarelas%");
                            }

                            x_xO_Prefijo = d101.Rows[0]["Serial_G"].ToString().Trim();
                            rr_Reg9411.repuesta_serial_9411 = x_xO_Prefijo;
                        }

                        // Asigna el Documento y Prefijo
                        string x_SQL_Prefijo = x_xO_Prefijo.Replace("'", "''");
                        xStringStr_0 = "'" + aa_EVGlobales.Compania + "','" + x_SQL_Estacion + "','" + x_SQL_Sec_Ticket + "'";
                        xStringStr_1 = "'" + x_GLocalesSQL_Loterias11GN + "','" + x_FechaJuegaForv + "','" + x_Juego_Parientes.Replace("'", "''") + "'," + x_Salvador_Next_NSorteo.ToString() + ","
                            + "'" + x_SQL_Serial + "'," + "'" + x_SQL_Prefijo + "','" + x_SecParientesForF + "'"
                            + "," + "'" + x_SQL_Cliente + "'," + "'" + _time + "'," + "'N',"
                          + x_NJugadas.ToString() + "," + V_PreciTota_Q.ToString() + "," + V_Total_Opcional.ToString() + "," + V_Total_Q.ToString()
                          + "," + V_Total_P.ToString() + "," + V_Total_T.ToString() + "," + V_Total_TD.ToString()
                          + "," + V_Total_P3C.ToString() + "," + V_Total_P3D.ToString() + "," + V_Total_P4C.ToString()
                          + "," + V_Total_P4D.ToString() + "," + V_Total_CD.ToString() + "," + V_Total_PD.ToString()
                          + "," + V_Total_L04.ToString() + "," + V_Total_L05.ToString() + "," + V_Total_L06.ToString()
                          + "," + V_Total_L07.ToString() + "," + V_Total_L08.ToString() + "," + V_Total_S6.ToString()
                          + "," + V_Total_CC.ToString() + "," + V_Total_JP.ToString() + "," + V_Total_QE.ToString()
                          + "," + V_Total_PE.ToString() + "," + V_Total_PD_E.ToString() + "," + V_Total_TE.ToString()
                          + "," + V_Total_TD_E.ToString() + "," + V_Total_BE.ToString() + "," + V_Total_SE.ToString()
                          + "," + V_Total_BM.ToString() + "," + V_Total_BC.ToString() + "," + V_Total_BI.ToString()
                          + "," + V_TotalFy.ToString()
                          + "," + x_V_Total_05.ToString() + "," + "0" + ",'" + x_SQL_Usuario + "'" + ",'" + x_GLocalesSQL_Loterias11GN + "'";

                        do
                        {
                            z_Cantidad = 0;
                            xIf10_Iserted = false;
                            x_Sec_DocumentoForF = x_Sec_DocumentoForF + 1;
                            xNU3 = x_Sec_DocumentoForF.ToString("000000000000");
                            x_SQL = " ITicket " + xStringStr_0 + "," + "'" + xNU3 + "'" + "," + xStringStr_1;
                            z_Command_01.CommandText = x_SQL;

                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                                xIf10_Iserted = true;
                            }
                            catch (Exception eX4)
                            {
                                string xBus_1 = eX4.Message.ToString().ToUpper().Trim();
                                int xIns = xBus_1.IndexOf(aa_EVGlobales.SInsert);
                                int xDul = xBus_1.IndexOf(aa_EVGlobales.SDuplicate);
                                int xReg = xBus_1.IndexOf("IS_REG9014");

                                if (xIns >= 0 && xDul >= 0 && xReg < 0)
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }

                                    try
                                    {
                                        z_Connection_01.Close();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    string xCaidoTicket = "";
                                    string zMy_D = x_CNL_DB.Lee_ticket_Control_Duplicate(ii_Fecha, x_GBanca, x_Serial, x_GEstacion, FvNAutorizaTrama, ii_EEntrada, x_EGlobales_01GN_H, ref xCaidoTicket);
                                    if (xCaidoTicket == "")
                                    {
                                        return zMy_D;
                                    }
                                    rr_Reg9411.repuesta_tipo_9411 = "16";
                                    return ("@16#IT#Se Duplico El Serial, Trate De Nuevo%");
                                }
                                string yoMe = eX4.Message;
                                string[] xBuscar = new string[3];
                                xBuscar[0] = yoMe;
                                xBuscar[1] = aa_EVGlobales.SLock;
                                xBuscar[2] = aa_EVGlobales.SDeadLock;
                                if (xNcuantos > 50 || x_Lib_BELRELOR.busca_combinacion_string_and(xBuscar) == false)
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }
                                    rr_Reg9411.repuesta_tipo_9411 = "17";
                                    return ("@17#IT#Tiene Problema Al Grabar El Encabezado del Ticket%");
                                }

                                xNcuantos += 1;
                            }
                        }
                        while (xIf10_Iserted == false);

                        if (x_GCliente != "" && x_GCliente != "CG")
                        {
                            string xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "'," + "'" + ii_EGlobales_17GN.sec_tck_local_17GN + "'";
                            string xStrUpdate_1 = "'" + x_GLocalesSQL_Loterias11GN + "'," + "'" + x_xO_NroSerialTicket_Formateado + "'," + "'" + x_SQL_Serial + "'," + "'X'," + "'C'," + "''"
                                + "," + 0 + "," + V_TotalFy.ToString()
                                + ",'" + x_SQL_Usuario + "'" + ",'" + x_GLocalesSQL_Loterias11GN + "'";
                            string xNU2 = "";
                            xNcuantos = 0;
                            do
                            {
                                z_Cantidad = 0;
                                xIf10_Iserted = false;
                                x_xO_NroSerialTicket = x_xO_NroSerialTicket + 1;
                                xNU2 = x_xO_NroSerialTicket.ToString("000000000000");
                                x_SQL = " I9202 " + xStrUpdate_0 + "," + "'" + xNU2 + "'" + "," + xStrUpdate_1;
                                z_Command_01.CommandText = x_SQL;
                                try
                                {
                                    z_Cantidad = z_Command_01.ExecuteNonQuery();
                                    xIf10_Iserted = true;
                                }
                                catch (Exception eX4)
                                {
                                    string xBus_1 = eX4.Message.ToString().ToUpper().Trim();
                                    int xIns = xBus_1.IndexOf(aa_EVGlobales.SInsert);
                                    int xDul = xBus_1.IndexOf(aa_EVGlobales.SDuplicate);
                                    int xReg = xBus_1.IndexOf("IS_REG9202");
                                    if (xIns >= 0 && xDul >= 0 && xReg < 0)
                                    {
                                        try
                                        {
                                            z_Transaction_01.Rollback();
                                        }
                                        catch (Exception) { }
                                        try
                                        {
                                            z_Connection_01.Close();
                                        }
                                        catch (Exception){}
                                        rr_Reg9411.repuesta_tipo_9411 = "16";
                                        return ("@16#IT#Error Al Grabar 9202 , Trate De Nuevo%");

                                    }
                                    else if (xIns < 0 && xDul < 0)
                                    {
                                        string yoMe = eX4.Message;
                                        string[] xBuscar = new string[3];
                                        xBuscar[0] = yoMe;
                                        xBuscar[1] = aa_EVGlobales.SLock;
                                        xBuscar[2] = aa_EVGlobales.SDeadLock;
                                        if (xNcuantos > 50 || x_Lib_BELRELOR.busca_combinacion_string_and(xBuscar) == false)
                                        {
                                            rr_Reg9411.repuesta_tipo_9411 = "17";
                                            return ("@17#IT#Error Al Grabar 9202 , Trate De Nuevo%");
                                        }

                                        xNcuantos += 1;
                                    }
                                }
                            }
                            while (xIf10_Iserted == false);

                            // Actualizar Balance
                            xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "', -" + V_TotalFy.ToString();
                            x_SQL = " U9201_SB " + xStrUpdate_0;
                            string xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                            if (xErrorBd != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                rr_Reg9411.repuesta_tipo_9411 = "18";
                                return ("@18#IT#Tiene Problema Al Actualizar Balance Del Cliente %");
                            }
                            // Actualizar Sec_Ticket
                            xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "'," + "'" + ii_EGlobales_17GN.sec_tck_local_17GN + "'," + x_xO_NroSerialTicket.ToString();
                            x_SQL = " ESec_Cli " + xStrUpdate_0;
                            xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                            if (xErrorBd != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                rr_Reg9411.repuesta_tipo_9411 = "18";
                                return ("@18#IT#Tiene Problema Al Actualizar Balance Del Cliente %");
                            }
                        }

                        if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                        {
                            x_E_LNEnviaTrama.Ticket.NoTicket = x_GEstacion + "-" + x_Fecha_Call + xNU3;
                            x_E_LNEnviaTrama.Ticket.MontoJugada = V_TotalFy;
                        }

                        long z_Last_Inserted = -1;
                        if (x_If_Jugada_Bingo == false)
                        {
                            xStringStr_1 = xStringStr_0 + ",'" + xNU3 + "','" + x_SQL_Grupo + "','" + x_FechaJuegaForv + "'";
                            foreach (ty_EESQL k1 in x_EESQL)
                            {
                                x_SQL = "exec " + k1.PStore + " " + xStringStr_1 + "," + k1.Data;
                                string xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                                if (xErrorBd != "")
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }
                                    rr_Reg9411.repuesta_tipo_9411 = "18";
                                    return ("@18#IT#Tiene Problema Al Grabar Detalle Linea, " + k1.NL.ToString() + "%");
                                }
                            }
                        }
                        z_Last_Inserted = x_Lib_BELRELOR.val_qui_L(xNU3);

                        x_SQL = " exec ESec_Est " + xStringStr_0 + "," + z_Last_Inserted.ToString();
                        z_Command_01.CommandText = x_SQL;
                        try
                        {
                            z_Cantidad = z_Command_01.ExecuteNonQuery();
                            xIf10_Iserted = true;
                        }
                        catch (Exception)
                        {
                            try
                            {
                                z_Transaction_01.Rollback();
                            }
                            catch (Exception) { }

                            rr_Reg9411.repuesta_tipo_9411 = "19";
                            return ("@19#IT#Tiene Problema Al Grabar la secuencia Documento%");
                        }

                        // Quita cache de banca
                        w_Sec_pal = w_Sec_pal.Trim();
                        if (w_Sec_pal != "")
                        {
                            x_SQL = " PAMXTicket " + "'" + aa_EVGlobales.Compania + "'" + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                            x_SQL = " BAMXTicket " + "'" + aa_EVGlobales.Compania + "'" + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Guardo de forma temporar el serial en caso que en la autocompra de un error
                        if (FvNAutorizaTrama == true && x_EGlobales_01GN_H.aprobar_p_url_01GN != "")
                        {
                            x_SQL = " I9013a " + "'" + aa_EVGlobales.Compania
                            + "'" + "," + "'" + x_SQL_Serial + "'" + "," + "'" + "P" + "'" + "," + "'" + x_EGlobales_01GN_H.consorcio_a_01GN + "',"
                            + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "," + "'" + x_EGlobales_01GN_H.estacion_a_01GN + "'" + "," + "'" + x_EGlobales_01GN_H.sec_ticket_01GN
                            + "'" + "," + "''" + "," + "''" + "," + "''" + "," + "''" + ","
                            +  0 + "," + 0 + "," + "'1900-01-01'" + "," + -1 + "," + 0;
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception eX6)
                            {
                                string dBus = eX6.Message.ToString().ToUpper().Trim();
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                dBus = x_Lib_BELRELOR.Borra_Char_Esp(dBus);
                                rr_Reg9411.repuesta_tipo_9411 = "20";
                                return ("@20#IT#Error Al Grabar Serial, " + dBus + "%");
                            }
                        }

                        // Actualiza cache 
                        if (ii_MyServerPasarela == true || x_If_Salvador_Origen == true
                            || (FvIf_Es_Bingo == false && (x_If_Jugada_Encontrada == false || x_EMLote.consorcio_a_9007b == aa_EVGlobales.Consorcio_LN)))
                        {

                            string xsa = "";
                            int x_Salvador_F_NSorteo_Cache = 0;
                            DateTime x_Salvador_ES_NSorteadoForF_Cache = new DateTime(1900, 1, 1);
                            
                            if (x_CNL_DB.Grupo_Lot_Activo_Open(z_Command_01, x_EMLote.grupo_9007, ref x_Salvador_F_NSorteo_Cache, ref x_Salvador_ES_NSorteadoForF_Cache) == false)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "01";
                                xsa = "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_GLoteria.Trim() + "%";
                            }
                            if (xsa == "" && x_Salvador_F_NSorteo_Cache < 1)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "11";
                                xsa = "@11#IT#No Pudo Leer Numero De Sorteo % ";
                            }
                            if (xsa == "" && x_Salvador_F_NSorteo_Cache <= 0)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "11";
                                xsa = "@11#IT#No Pudo Leer Numero De Sorteo % ";
                            }

                            if (xsa == "" && x_Salvador_Next_NSorteo != x_Salvador_F_NSorteo_Cache + 1)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "10";
                                xsa = "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_GLoteria.Trim() + "%";
                            }
                            if (xsa != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                return xsa;
                            }
                        }

                        if (V_TotalDesc > 0)
                        {
                            long x_NNSec_Estacion = -1;
                            string x_Prefijo_Secuencia_E = "";
                            x_SiJuego = x_CNL_DB.Lee_Sec_Est_E(x_GEstacion, x_GUsuario, ref x_NNSec_Estacion, ref x_Prefijo_Secuencia_E);
                            if (x_SiJuego == false)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "04";
                                return ("@04#IT#La Secuencia " + x_GUsuario + " No Esta Definida en Esta Estacion %");
                            }
                            long x_NN_NuevaNumerosSec = x_NNSec_Estacion + 1;
                            string x_NN_DeleTicket = "Desc. Ticket " + x_SQL_Cliente + " " + x_SQL_Sec_Ticket + xNU3;
                            x_SQL = " I9015 " + "'" + aa_EVGlobales.Compania
                            + "'" + "," + "'" + x_SQL_Estacion + "'" + "," + "'" + x_SQL_GUsuario + "'" + ",'"
                            + x_NN_NuevaNumerosSec.ToString("000000000000") + "','" + x_GLocalesSQL_Loterias11GN + "','" + x_Prefijo_Secuencia_E + "','" + x_NN_DeleTicket
                             + "',"
                            +"'X'"+","+"'C'"+ ","+"''"+ ","+0+","+ V_TotalDesc.ToString() + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception eXN)
                            {
                                string dBusN = eXN.Message.ToString().ToUpper().Trim();
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }

                                dBusN = x_Lib_BELRELOR.Borra_Char_Esp(dBusN);
                                rr_Reg9411.repuesta_tipo_9411 = "31";
                                return ("@31#IT#No Pudo Grabar Descuento de Cliente, " + dBusN + "%");
                            }
                            x_SQL = " exec ESec_Est " + "'" + aa_EVGlobales.Compania + "'" + ",'" + x_SQL_Estacion + "'"
                                + ",'" + x_SQL_GUsuario + "'," + x_NN_NuevaNumerosSec.ToString();
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                                x_SiJuego = true;
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }

                                rr_Reg9411.repuesta_tipo_9411 = "19";
                                return ("@19#IT#Tiene Problema Al Grabar La Secuencia Documento%");
                            }
                        }
                        // Confirmo
                        z_Transaction_01.Commit();

                        // 06 Marcado de como autorizado sin ticket
                        x_CNL_DB.Inserta_9013y(x_Serial, "06");

                        bool xBorra_9013y = true;
                        bool SiKnAutor_Entre_04a12 = false;
                        string x_NS_Hacienda = "";
                        bool x_IF_9013w = false;

                        if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && ii_EGlobales_01GN_H.consorcio_a_01GN != "" && x_NL_Est_HA_ELJuego_HA.Count > 0
                            && (x_EGlobales_01GN_H.aprobar_p_url_01GN == "" || !(x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN & FvIf_Es_Bingo == true)))
                        {
                            string x_JsontMsg_Error = "Error: No Definido En El MSG De Hacienda";

                            NL_Est_HA.E_Apuesta_H b13 = new NL_Est_HA.E_Apuesta_H();
                            NL_Est_HA.E_Jugador_H b13j = new NL_Est_HA.E_Jugador_H();
                            NL_Est_HA.E_DesgloseOperacion_H b13j1 = new NL_Est_HA.E_DesgloseOperacion_H();
                            NL_Est_HA.E_Detalle_H b13j1k = new NL_Est_HA.E_Detalle_H();
                            b13.TipoOperacion = "Apuesta";
                            b13.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
                            b13.CodigoOperacion = x_Serial;
                            b13.DiaOperacion = ii_Fecha.ToString("yyyy-MM-dd");
                            b13.FechaHoraSolicitud = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                            b13.Jugador = b13j;
                            b13.LocalID = x_EEstacion.local_id_9005;
                            b13.TerminalID = x_EEstacion.terminal_id_9005;
                            b13.UsaCuenta = false;
                            decimal nn1 = 0;
                            foreach (NL_Est_HA.E_Juego_H xmm in x_NL_Est_HA_ELJuego_HA)
                            {
                                nn1 += xmm.Monto;
                            }
                            b13.MontoOperacion = nn1;
                            b13j1.NoTicket = x_GEstacion + "-" + x_Fecha_Call + xNU3;
                            b13j1.Fecha = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                            b13j1k.Juego = x_NL_Est_HA_ELJuego_HA;
                            b13j1.Detalle = b13j1k;
                            b13.DesgloseOperacion = b13j1;

                            string x_Hacienda_NT = "";

                            string if_json_trama = JsonConvert.SerializeObject(b13);

                            xBorra_9013y = true;
                            x_CNL_DB.Inserta_9013w(x_Serial, "06");

                            bool xHaSeConectoH = false;
                            string x_voy_x = "";
                            for (int y = 0; y < aa_NChequeo_HA; y++)
                            {
                                x_voy_x = new CNL_WS_GN().Hacer_Peticion_H(b13.TipoOperacion, if_json_trama, ii_EGlobales_01GN_H, ref x_Hacienda_NT);
                                if (x_voy_x == "")
                                {
                                    xHaSeConectoH =true;
                                    break;
                                }
                            }
                            
                            NL_Est_HA.E_Respuesta_Apuesta_H x_NL_RA = new NL_Est_HA.E_Respuesta_Apuesta_H();
                            if (xHaSeConectoH == true)
                            {
                                try
                                {
                                    x_NL_RA = JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Apuesta_H>(x_Hacienda_NT);
                                }
                                catch (Exception)
                                {
                                    return "@30#IT#No Pudo Interpretar Trama De Hacienda %";
                                }
                            }
                            else
                            {
                                if (x_voy_x.Substring(0, 2) == "EE")
                                {
                                    x_voy_x = "";
                                    x_NL_RA.CodigoRespuesta = "100";
                                    string x_N32 = ii_EGlobales_01GN_H.consorcio_alla_01GN + x_Serial+ ii_CodigoValidacionOffline;
                                    string xNm = x_CNL_HA.GeneradorNAUTCalculado_H(x_N32, "T");
                                    x_NL_RA.NumeroAutentificacion = xNm;
                                }
                            }

                            x_voy_x = x_voy_x.ToString().Trim();
                            if (x_voy_x.Length >= 2)
                            {
                                if (x_voy_x.Substring(0, 2) == "LL")
                                {
                                    
                                    // No se pudo autorizar se elimina la sec_ticket
                                    xBorra_9013y = false;
                                    x_CNL_DB.Borra_9013w(x_Serial, "06");
                                    
                                    string xCanc = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_GEstacion, x_Fecha_Call,
                                        xNU3, x_GUsuario, false, false, x_Serial, "", "99", "");
                                    if (xCanc != "")
                                    {
                                        string x_QU_X_7 = " I9013g " + "'" + aa_EVGlobales.Compania
                                            + "'" + "," + "'" + "ATD" + "'" + "," + "'" + x_SQL_Serial
                                            + "'" + "," + "'IT, al anular tikect despues grabar 9013k, depues de autorizar en hacienda'";

                                        string x_QU_X_8 = new CNL_DB().Update_Insert_Auto(x_QU_X_7);
                                        return "@26#IT#" + xCanc + " " + x_GLoteria.Trim() + " %";
                                    }
                                }
                                if (x_voy_x.Substring(0, 2) == "EE")
                                {
                                    return "@26#IT#" + x_voy_x + " " + x_GLoteria.Trim() + " %";
                                }
                                else
                                {
                                    return "@26#IT#ND:" + x_voy_x + " " + x_GLoteria.Trim() + " %";
                                }
                            }

                            if (x_NL_RA.MensajeRespuesta == null) return "@26#IT#" + x_JsontMsg_Error  + " %";

                            if (x_NL_RA.CodigoRespuesta != "100")
                            {
                                string GaGasu;
                                try
                                {
                                    GaGasu = x_NL_RA.MensajeRespuesta.ToString().Trim();
                                }
                                catch (Exception)
                                {
                                    GaGasu = x_JsontMsg_Error;
                                }
                                
                                string x_xQty = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_GEstacion, x_Fecha_Call,
                                    xNU3, x_GUsuario, false, false, x_Serial, "", "99", "");
                                if (x_xQty != "") return "@26#IT#Problema En Hacienda y " + x_xQty + " " + x_GLoteria.Trim() + " %";
                                // si produce error anulo la venta
                                xBorra_9013y = false;
                                x_CNL_DB.Borra_9013w(x_Serial, "06");
                                return "@26#IT#" + GaGasu + " " + x_GLoteria.Trim() + " %";
                            }

                            x_NS_Hacienda = x_NL_RA.NumeroAutentificacion.ToString().Trim();

                            // Grabar Linea Jugada en Hacienda
                            x_Error = x_CNL_HA.I9013k_HA(xHaSeConectoH, x_Serial, x_NL_RA.NumeroAutentificacion, nn1);
                            if (x_Error != "")
                            {
                                string x_VoyJLN = " I9013g " + "'" + aa_EVGlobales.Compania
                                + "'" + "," + "'" + "NIH" + "'" + "," + "'" + x_SQL_Serial
                                + "'" + "," + "'IT, al grabar 9013k, depues de autorizar en hacienda'";


                                string x_RDSC_FWab = new CNL_DB().Update_Insert_Auto(x_VoyJLN);
                            }
                        }

                        bool xYesla = FvNAutorizaTrama;
                        string xTem_Prefix2 = x_Lib_BELRELOR.Busca_Codigo_Serial_Ticket(x_GBanca, x_GEstacion, x_Fecha_Call, xNU3, x_GLocalesSQL_Loterias11GN, 12);
                        E_ITicket_OC _ITicket = new E_ITicket_OC();
                        if (FvNAutorizaTrama == true)
                        {
                            _ITicket.Fecha = ii_Fecha;
                            _ITicket.GBanca = x_GBanca;

                            _ITicket.trama_New = xTramax_Y;
                            _ITicket.trama_C = xTramax_Y1;

                            _ITicket.Serial = x_Serial;
                            _ITicket.Serial_Esp = xTem_Prefix2;

                            _ITicket.Usuario = ii_EEntrada.Usuario;
                            _ITicket.Estacion = x_GEstacion;
                            _ITicket.sec_ticket = x_Fecha_Call;
                            _ITicket.Documento = xNU3;
                            _ITicket.sec_comirifero = x_GUsuario;

                            _ITicket.Fecha_Juego_D = x_FechaJuegaTrama_D;
                            _ITicket.Fecha_act = x_GLocalesSQL_Loterias11GN;
                            _ITicket.NSorteo = x_Salvador_Next_NSorteo;
                            _ITicket.grupo_c_numero = x_Grupo_c_numero;
                            _ITicket.if_Necesita_Autorizacion = xYesla;
                            _ITicket.if_Borra_9013y = SiKnAutor_Entre_04a12;
                        }
                        
                        string xCFInal = "";
                        string xYLosetik = "";
                        bool x_OkGrabo_En_Central = false;

                        if (FvNAutorizaTrama == true && x_EGlobales_01GN_H.aprobar_p_url_01GN != "")
                        {
                            // Grabar en Central 
                            if (x_EGlobales_01GN_H.consorcio_a_01GN != aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                xYLosetik = Autoriza_OConsorcio_No_LN(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN,  x_IF_9013w, ref _ITicket, ref rr_Reg9411, ref xCFInal);

                                if (V_TotalDesc > 0) Update_9013a_Desc(x_Serial, V_TotalDesc);
                                string xReturnBi = xYLosetik;
                                if (xYLosetik.Length > 2 && xYLosetik.Substring(0, 3) == "@00") xReturnBi = xYLosetik.Substring(0, xYLosetik.Length - 1) + "|" + V_TotalDesc.ToString() + "%";

                                return xReturnBi;

                            }
                            if (FvIf_Es_Bingo == false && x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                xYLosetik = Autoriza_OConsorcio_LN(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN, x_E_LNEnviaTrama, x_IF_9013w, x_NS_Hacienda, ref _ITicket, ref rr_Reg9411, ref xCFInal);

                                return xYLosetik.Substring(0, xYLosetik.Length - 1) + "|" + V_TotalDesc.ToString() + "%";
                            }
                            if (FvIf_Es_Bingo == true && x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                xYLosetik = Autoriza_OConsorcio_Bingo(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN, x_E_LNEnviaTrama, x_EESQL_Fact, x_IF_9013w, ref _ITicket, ref rr_Reg9411, ref xCFInal);
                                
                                return xYLosetik.Substring(0, xYLosetik.Length - 1) + "|" + V_TotalDesc.ToString() + "%";
                            }
                        }

                        // No habia podido grabar en central
                        if (FvNAutorizaTrama == true && x_OkGrabo_En_Central == false)
                        {

                            String My_T1 = AnulaTicket_Directo_V03(_ITicket.Fecha, _ITicket.Usuario, _ITicket.Estacion, _ITicket.sec_ticket,
                                _ITicket.Documento, _ITicket.sec_comirifero, false, false, _ITicket.Serial, "", "99", "");

                            string x_Hacienda_99_ND = "";
                            string x_Hacienda_NT = "";
                            if (x_IF_9013w == true)
                            {
                                bool xHaS3 = false;
                                bool xHaS4 = false;
                                bool xHaS5 = false;
                                x_Hacienda_99_ND = x_CNL_HA.AnulaTicket_HA(ii_MyDB, _ITicket.Fecha, _ITicket.Serial, _ITicket.Serial, "200",
                                    ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, ref x_Hacienda_NT, ref rr_Reg9411, ref xHaS3, ref xHaS4, ref xHaS5);
                                x_CNL_DB.Borra_9013w(_ITicket.Serial, "01");

                                if (x_Hacienda_99_ND != "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "99";
                                    return "@99#IT#NNL, No Pudo Anular Hacienda " + x_Hacienda_99_ND + "%";
                                }
                            }
                            if (My_T1 == "") x_CNL_DB.Borra_9013y(x_Serial, "06");
                            x_CNL_DB.Borra_9013w(x_Serial, "06");

                            rr_Reg9411.repuesta_tipo_9411 = "81";
                            return "@81#IT#Esta Loteria No Esta Configurada Para Vender En Otro Consorcio " + x_GLoteria.Trim() + " %";
                        }
                        if (SiKnAutor_Entre_04a12 == true)
                        {
                            x_CNL_DB.Borra_9013y(x_Serial, "06");
                        }

                        if (x_IF_9013w == true)
                        {
                            x_CNL_DB.Borra_9013w(x_Serial, "06");
                        }

                        rr_Reg9411.repuesta_tipo_9411 = "00";
                        rr_Reg9411.repuesta_serial_9411 = x_xO_Prefijo;

                        if (x_NS_Hacienda != "") rr_Reg9411.repuesta_serial_9411 = x_NS_Hacienda;

                        string p10 = "";
                        if (ii_MyServerPasarela == true)
                        {
                            // Fecha Jugar Sec-Ticket Hora-Venta Sorteo Descuento
                            p10 = "@00#IT#" + xTem_Prefix2 + "|" + x_Fecha_Call + xNU3 + "|" + x_GLocalesSQL_Loterias11GN + "|" + x_FechaJuegaForv + "|" + x_Salvador_Next_NSorteo.ToString() + "|"
                                + V_TotalDesc.ToString() + "%";
                        }
                        else
                        {
                            p10 = "@00#IT#" + xTem_Prefix2 + "|" + xNU3 + "|" + x_GLocalesSQL_Loterias11GN + "|" + x_Salvador_F_NSorteo.ToString() + "|" + x_NS_Hacienda + "|"
                                + V_TotalDesc.ToString() + "%";
                        }
                        return p10;

                    }
                    catch (Exception eX)
                    {
                        string xQU1 = eX.Message.ToString().ToUpper().Trim();
                        xQU1 = x_Lib_BELRELOR.Borra_Char_Esp(xQU1);
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return ("@01#IT#Tiene Problema Al Conectar DB " + xQU1 + "%");
                    }
                }
            }
            catch (Exception eX9)
            {
                string xMIProble = eX9.Message;
                x_Lib_BELRELOR.Borra_Char(xMIProble, "#");
                x_Lib_BELRELOR.Borra_Char(xMIProble, "%");
                rr_Reg9411.repuesta_tipo_9411 = "01";
                return ("@01#IT#03" + xMIProble.Trim() + "%");
            }
        }
    }
}
