using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace TELVADEX
{
    /// <summary>
    /// Helper library used across the data layer: text cleaning, number and date conversion,
    /// play formatting, trace files, and the encodings the frames carry.
    /// </summary>
    public class Lib_BELRELOR
    {
        //================== Texto

        /// <summary>
        /// Removes the frame's special characters (CNL_DB.aa_Char_esp) from the text.
        /// </summary>
        public string Borra_Char_Esp(string ii_Texto)
        {
            return Borra_Char_Esp(ii_Texto, CNL_DB.aa_Char_esp);
        }

        /// <summary>
        /// Removes every character of ii_Chars from the text. For example, "2024-01-15" with " -"
        /// gives "20240115".
        /// </summary>
        public string Borra_Char_Esp(string ii_Texto, string ii_Chars)
        {
            return Borra_Char_XGrupo(ii_Texto, ii_Chars);
        }

        /// <summary>
        /// Removes every character of the group from the text. For example, "15/03/2024 14:00:00"
        /// with "/ :-" gives "15032024140000".
        /// </summary>
        public string Borra_Char_XGrupo(string ii_Texto, string ii_Grupo)
        {
            StringBuilder ww_Salida = new StringBuilder();
            foreach (char ww_c in ii_Texto)
            {
                if (ii_Grupo.IndexOf(ww_c) < 0) ww_Salida.Append(ww_c);
            }
            return ww_Salida.ToString();
        }

        /// <summary>
        /// Returns the text with every occurrence of ii_Char removed. The argument is not changed,
        /// so a caller that discards the result keeps its text as it was.
        /// </summary>
        public string Borra_Char(string ii_Texto, string ii_Char)
        {
            return ii_Texto.Replace(ii_Char, "");
        }

        /// <summary>
        /// Keeps at most ii_Max characters from the start of the text. For example, station
        /// "7301" with 4 gives "7301" and "73015" gives "7301".
        /// </summary>
        public string Max_String(string ii_Texto, int ii_Max)
        {
            if (ii_Texto.Length > ii_Max) return ii_Texto.Substring(0, ii_Max);
            return ii_Texto;
        }

        /// <summary>
        /// Keeps the last ii_Largo characters of the text; a length of 0 or a shorter text leaves
        /// it whole. For example, "E12240315102030" with 10 gives "0315102030".
        /// </summary>
        public string Busca_Parte(string ii_Texto, int ii_Largo)
        {
            if (ii_Largo > 0 && ii_Texto.Length > ii_Largo) return ii_Texto.Substring(ii_Texto.Length - ii_Largo);
            return ii_Texto;
        }

        /// <summary>
        /// Returns the trimmed text before the first ii_Char, or the whole trimmed text when the
        /// character is not there. For example, "BANCA 1 - NORTE" with '-' gives "BANCA 1".
        /// </summary>
        public string Busca_1er_String_Con_Char(string ii_Texto, char ii_Char)
        {
            int ww_Pos = ii_Texto.IndexOf(ii_Char);
            if (ww_Pos < 0) return ii_Texto.Trim();
            return ii_Texto.Substring(0, ww_Pos).Trim();
        }

        /// <summary>
        /// Splits the text at the first ii_Separador: rr_Antes gets the text before it and
        /// rr_Despues the text after it. Without the separator rr_Antes is "" and rr_Despues the
        /// whole text, so a second split on another separator still finds the rest.
        /// </summary>
        public void DivideStringEnDos(string ii_Texto, string ii_Separador, ref string rr_Antes, ref string rr_Despues)
        {
            int ww_Pos = ii_Texto.IndexOf(ii_Separador);
            if (ww_Pos < 0)
            {
                rr_Antes = "";
                rr_Despues = ii_Texto;
                return;
            }
            rr_Antes = ii_Texto.Substring(0, ww_Pos);
            rr_Despues = ii_Texto.Substring(ww_Pos + ii_Separador.Length);
        }

        /// <summary>
        /// True when the first entry (a message) contains every following entry, ignoring case.
        /// For example, { error, "Transaction", "DeadLock" } is true for a deadlock message.
        /// </summary>
        public bool busca_combinacion_string_and(string[] ii_Buscar)
        {
            string ww_Texto = ii_Buscar[0].ToUpper();
            for (int i = 1; i < ii_Buscar.Length; i++)
            {
                if (ww_Texto.IndexOf(ii_Buscar[i].ToUpper()) < 0) return false;
            }
            return true;
        }

        //================== Numeros

        /// <summary>
        /// Converts the text to int; text that is not a number gives 0.
        /// </summary>
        public int val_qui_I(string ii_Valor)
        {
            int ww_Valor = 0;
            int.TryParse(ii_Valor, NumberStyles.Number, CultureInfo.InvariantCulture, out ww_Valor);
            return ww_Valor;
        }

        /// <summary>
        /// Converts the text to long; text that is not a number gives 0.
        /// </summary>
        public long val_qui_L(string ii_Valor)
        {
            long ww_Valor = 0;
            long.TryParse(ii_Valor, NumberStyles.Number, CultureInfo.InvariantCulture, out ww_Valor);
            return ww_Valor;
        }

        /// <summary>
        /// Converts the text to decimal with "." as the decimal point, so ".65" gives 0.65; text
        /// that is not a number gives 0.
        /// </summary>
        public decimal val_qui_D(string ii_Valor)
        {
            decimal ww_Valor = 0;
            decimal.TryParse(ii_Valor, NumberStyles.Number, CultureInfo.InvariantCulture, out ww_Valor);
            return ww_Valor;
        }

        /// <summary>
        /// True for "X", "true" or "1" (any case, spaces ignored); anything else is false.
        /// </summary>
        public bool val_qui_B(string ii_Valor)
        {
            string ww_Valor = ii_Valor.Trim().ToUpper();
            return ww_Valor == "X" || ww_Valor == "TRUE" || ww_Valor == "1";
        }

        //================== Jugadas

        /// <summary>
        /// Reads a played number. When the group starts at 1 (ii_Empieza_En > 0) the highest
        /// number is written as zero, so "00" gives ii_Max (100 for two digits, 10 for one).
        /// For example, ("00", 100, 1) gives 100, ("00", 100, 0) gives 0 and ("07", 100, 1) gives 7.
        /// </summary>
        public int LLeva_int_pasa_cero_a(string ii_Numero, int ii_Max, int ii_Empieza_En)
        {
            int ww_Numero = val_qui_I(ii_Numero);
            if (ii_Empieza_En > 0 && ww_Numero == 0) ww_Numero = ii_Max;
            return ww_Numero;
        }

        /// <summary>
        /// Writes a stored number as played, the reverse of LLeva_int_pasa_cero_a: when the group
        /// starts at 1, ii_Max is shown as zero. For example, (100, 100, 1, "00") gives "00",
        /// (7, 100, 1, "00") gives "07" and (10, 10, 1, "0") gives "0".
        /// </summary>
        public string Pasa_Max_a_Cero(int ii_Numero, int ii_Max, int ii_Empieza_En, string ii_Formato)
        {
            if (ii_Empieza_En > 0 && ii_Numero == ii_Max) ii_Numero = 0;
            return ii_Numero.ToString(ii_Formato);
        }

        /// <summary>
        /// Two-digit form of a quiniela number, 100 shown as "00" when the group starts at 1.
        /// </summary>
        public string cambia_de_cien_a_cero_S(int ii_Numero, int ii_Empieza_En)
        {
            return Pasa_Max_a_Cero(ii_Numero, 100, ii_Empieza_En, "00");
        }

        /// <summary>
        /// One character for a single-digit number: its last digit.
        /// </summary>
        public string Pasa_UnDigito(int ii_Numero)
        {
            return (ii_Numero % 10).ToString();
        }

        /// <summary>
        /// The plus-or-minus side of a direct combination: the first "+" or "-" in its code, or
        /// "" when it has neither. For example, "+P" gives "+".
        /// </summary>
        public string busca_MoM(string ii_Clave)
        {
            foreach (char ww_c in ii_Clave)
            {
                if (ww_c == '+' || ww_c == '-') return ww_c.ToString();
            }
            return "";
        }

        /// <summary>
        /// The even-or-odd side of a direct combination: the first "P" (par) or "I" (impar) in its
        /// code, in upper case, or "" when it has neither. For example, "+P" gives "P".
        /// </summary>
        public string busca_PoI(string ii_Clave)
        {
            foreach (char ww_c in ii_Clave.ToUpper())
            {
                if (ww_c == 'P' || ww_c == 'I') return ww_c.ToString();
            }
            return "";
        }

        /// <summary>
        /// The opposite side: ii_Lado1 gives ii_Lado2 and ii_Lado2 gives ii_Lado1; any other value
        /// comes back unchanged. For example, ("-", "-", "+") gives "+".
        /// </summary>
        public string busca_Contrario(string ii_Valor, string ii_Lado1, string ii_Lado2)
        {
            if (ii_Valor == ii_Lado1) return ii_Lado2;
            if (ii_Valor == ii_Lado2) return ii_Lado1;
            return ii_Valor;
        }

        //================== Fechas

        /// <summary>
        /// Size of the gap between two dates, whatever their order, in whole units: "S" seconds,
        /// "M" minutes, "D" days (case ignored). For example, the 1st and the 7th give 6 days.
        /// </summary>
        public long Dif_En_Fecha(DateTime ii_Fecha1, DateTime ii_Fecha2, string ii_Unidad)
        {
            return Math.Abs(Dif_En_Fecha_Dir(ii_Fecha1, ii_Fecha2, ii_Unidad));
        }

        /// <summary>
        /// ii_Fecha1 minus ii_Fecha2 in whole units ("S", "M", "D"), negative when ii_Fecha1 is
        /// earlier. For example, a draw 900 seconds ahead of the server time gives 900.
        /// </summary>
        public long Dif_En_Fecha_Dir(DateTime ii_Fecha1, DateTime ii_Fecha2, string ii_Unidad)
        {
            TimeSpan ww_Dif = ii_Fecha1 - ii_Fecha2;
            switch (ii_Unidad.ToUpper())
            {
                case "M":
                    return (long)ww_Dif.TotalMinutes;
                case "D":
                    return (long)ww_Dif.TotalDays;
                default:
                    return (long)ww_Dif.TotalSeconds;
            }
        }

        /// <summary>
        /// Time from the start ii_Fecha_Ini to the end ii_Fecha_Fin in whole units ("S", "M",
        /// "D"), that is end minus start, as an int.
        /// </summary>
        public int Dif_En_Fecha_Fin_Ini(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Unidad)
        {
            return (int)Dif_En_Fecha_Dir(ii_Fecha_Fin, ii_Fecha_Ini, ii_Unidad);
        }

        /// <summary>
        /// Compares ii_Fecha2 with ii_Fecha1: negative when ii_Fecha2 is earlier, 0 when equal,
        /// positive when later. Part "F" compares the dates only, without the time.
        /// </summary>
        public int Compara_Fecha_Parte(DateTime ii_Fecha1, DateTime ii_Fecha2, string ii_Parte)
        {
            if (ii_Parte.ToUpper() == "F") return ii_Fecha2.Date.CompareTo(ii_Fecha1.Date);
            return ii_Fecha2.CompareTo(ii_Fecha1);
        }

        /// <summary>
        /// Day of the week as the database stores it: 1 for Sunday through 7 for Saturday.
        /// </summary>
        public int Busca_DiaSemana(DateTime ii_Fecha)
        {
            return (int)ii_Fecha.DayOfWeek + 1;
        }

        /// <summary>
        /// Days to move forward from weekday ii_DiaActual to weekday ii_DiaDestino (both 1..7).
        /// For example, from Friday (6) to Monday (2) is 3 days.
        /// </summary>
        public int DifDiaSemana(int ii_DiaDestino, int ii_DiaActual)
        {
            return (ii_DiaDestino - ii_DiaActual + 7) % 7;
        }

        /// <summary>
        /// Reads a date written in the order ii_Orden ("ymd" is yyyyMMdd, as in "20240510").
        /// Text that does not parse gives 1900-01-01.
        /// </summary>
        public DateTime Busca_Fecha_DeString(string ii_Fecha, string ii_Orden)
        {
            string ww_Formato = ii_Orden.ToLower().Replace("y", "yyyy").Replace("m", "MM").Replace("d", "dd");
            DateTime ww_Fecha;
            if (DateTime.TryParseExact(ii_Fecha.Trim(), ww_Formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out ww_Fecha))
                return ww_Fecha;
            return new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Reads a date sent by the stations, year first, with or without separators and time:
        /// "2024/05/10 14:30:00", "2024-05-10", "20240510143000" or "20240510". Returns false and
        /// leaves rr_Fecha unchanged when it does not parse.
        /// </summary>
        public bool Busca_Fecha_DeString_Android(string ii_Fecha, ref DateTime rr_Fecha)
        {
            string ww_Fecha = Borra_Char_XGrupo(ii_Fecha.Trim(), "/ :-");
            DateTime ww_Leida;
            if (DateTime.TryParseExact(ww_Fecha, new string[] { "yyyyMMddHHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out ww_Leida))
            {
                rr_Fecha = ww_Leida;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads "yyyyMMddHHmmss"; text that does not parse gives 1900-01-01.
        /// </summary>
        public DateTime Busca_Fecha_yyyyMMddHHmmss(string ii_Fecha)
        {
            DateTime ww_Fecha;
            if (DateTime.TryParseExact(ii_Fecha.Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out ww_Fecha))
                return ww_Fecha;
            return new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Reads "ddMMyyyyHHmmss", for example "15032024140000"; text that does not parse gives
        /// 1900-01-01.
        /// </summary>
        public DateTime busca_Fecha_ddMMyyyyHHmmss(string ii_Fecha)
        {
            DateTime ww_Fecha;
            if (DateTime.TryParseExact(ii_Fecha.Trim(), "ddMMyyyyHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out ww_Fecha))
                return ww_Fecha;
            return new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// The whole day of ii_Fecha: rr_Fecha_Ini at 00:00:00 and rr_Fecha_Fin at 23:59:59.
        /// </summary>
        public void Busca_Fecha_IF(DateTime ii_Fecha, ref DateTime rr_Fecha_Ini, ref DateTime rr_Fecha_Fin)
        {
            rr_Fecha_Ini = ii_Fecha.Date;
            rr_Fecha_Fin = ii_Fecha.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// Local time of a Unix time in seconds (as the provider sends its token expiry). A value
        /// out of range throws.
        /// </summary>
        public DateTime PasaDeLongADatetime(long ii_Segundos)
        {
            return DateTimeOffset.FromUnixTimeSeconds(ii_Segundos).LocalDateTime;
        }

        /// <summary>
        /// Splits "HH:mm:ss" or "HH:mm" into { hora, minuto, segundo }. A bad time puts a message
        /// in rr_Error and returns { 0, 0, 0 }.
        /// </summary>
        public int[] Div_SHora(string ii_Hora, ref string rr_Error)
        {
            int[] ww_Hora = new int[3];
            string[] ww_Partes = ii_Hora.Trim().Split(':');
            int ww_Valor = 0;
            int[] ww_Tope = { 23, 59, 59 };
            if (ww_Partes.Length < 2 || ww_Partes.Length > 3)
            {
                rr_Error = "Hora Incorrecta: " + ii_Hora;
                return new int[3];
            }
            for (int i = 0; i < ww_Partes.Length; i++)
            {
                if (!int.TryParse(ww_Partes[i].Trim(), out ww_Valor) || ww_Valor < 0 || ww_Valor > ww_Tope[i])
                {
                    rr_Error = "Hora Incorrecta: " + ii_Hora;
                    return new int[3];
                }
                ww_Hora[i] = ww_Valor;
            }
            return ww_Hora;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME ii_Hora);

        /// <summary>
        /// Sets this machine's clock to ii_Fecha (the database time). Returns false when the
        /// system does not allow it (no rights, or not Windows).
        /// </summary>
        public bool Cambia_Hora_Local(DateTime ii_Fecha)
        {
            try
            {
                SYSTEMTIME ww_Hora = new SYSTEMTIME();
                ww_Hora.wYear = (ushort)ii_Fecha.Year;
                ww_Hora.wMonth = (ushort)ii_Fecha.Month;
                ww_Hora.wDay = (ushort)ii_Fecha.Day;
                ww_Hora.wHour = (ushort)ii_Fecha.Hour;
                ww_Hora.wMinute = (ushort)ii_Fecha.Minute;
                ww_Hora.wSecond = (ushort)ii_Fecha.Second;
                ww_Hora.wMilliseconds = (ushort)ii_Fecha.Millisecond;
                return SetLocalTime(ref ww_Hora);
            }
            catch (Exception)
            {
                return false;
            }
        }

        //================== Claves y codigos

        /// <summary>
        /// Encodes a user or password for the frame with the key sent beside it (the HHmmss of
        /// the frame date): each character is shifted by the code of the key character at the
        /// same position (the key repeats) and written as 4 upper-case hex digits. For example,
        /// "A" with key "1" gives "0072". An empty key leaves the codes unshifted.
        /// </summary>
        public string Codifica_PWD_P(string ii_Texto, string ii_Llave)
        {
            StringBuilder ww_Salida = new StringBuilder();
            for (int i = 0; i < ii_Texto.Length; i++)
            {
                int ww_Corre = ii_Llave.Length > 0 ? ii_Llave[i % ii_Llave.Length] : 0;
                ww_Salida.Append(((ii_Texto[i] + ww_Corre) & 0xFFFF).ToString("X4"));
            }
            return ww_Salida.ToString();
        }

        /// <summary>
        /// Reverses Codifica_PWD_P with the same key. Text that is not in that form gives "".
        /// </summary>
        public string Decodifica_PWD_P(string ii_Texto, string ii_Llave)
        {
            StringBuilder ww_Salida = new StringBuilder();
            try
            {
                for (int i = 0; i * 4 < ii_Texto.Length; i++)
                {
                    int ww_Corre = ii_Llave.Length > 0 ? ii_Llave[i % ii_Llave.Length] : 0;
                    int ww_Codigo = int.Parse(ii_Texto.Substring(i * 4, 4), NumberStyles.HexNumber);
                    ww_Salida.Append((char)((ww_Codigo - ww_Corre) & 0xFFFF));
                }
            }
            catch (Exception)
            {
                return "";
            }
            return ww_Salida.ToString();
        }

        /// <summary>
        /// Decodes a password stored in the globals (password_a_01GN) with its stored key
        /// (key_a_01GN). It is stored as Codifica_PWD_P(password, key).
        /// </summary>
        public string Decodifica_Esp_P(string ii_Texto, string ii_Llave)
        {
            return Decodifica_PWD_P(ii_Texto, ii_Llave);
        }

        /// <summary>
        /// Encoded copy of a serial sent beside it in a frame: Codifica_PWD_P with no key, so
        /// "AB" gives "00410042".
        /// </summary>
        public string Codigica_String(string ii_Texto)
        {
            return Codifica_PWD_P(ii_Texto, "");
        }

        /// <summary>
        /// Stored form of a password, compared with password_0201 and the like: the SHA-256 of
        /// its UTF-8 text as 64 upper-case hex digits.
        /// </summary>
        public string Genera_Password_Gen(string ii_Password)
        {
            using (SHA256 ww_Sha = SHA256.Create())
            {
                byte[] ww_Hash = ww_Sha.ComputeHash(Encoding.UTF8.GetBytes(ii_Password));
                return BitConverter.ToString(ww_Hash).Replace("-", "");
            }
        }

        /// <summary>
        /// Station key: the first ii_Largo characters of Genera_Password_Gen("estacion|gbanca"),
        /// so the same station and group always give the same key.
        /// </summary>
        public string Genera_NewCodigo(string ii_Estacion, int ii_GBanca, int ii_Largo)
        {
            return Genera_Password_Gen(ii_Estacion + "|" + ii_GBanca.ToString()).Substring(0, ii_Largo);
        }

        /// <summary>
        /// Security code of a ticket, ii_Largo digits worked out from its group, station,
        /// sequence, document and date ("yyyy/MM/dd HH:mm:ss"): digit i is byte i of the
        /// SHA-256 of "gbanca|estacion|secuencia|documento|fecha" modulo 10. The same ticket
        /// always gives the same code, so a payment can check the one printed.
        /// </summary>
        public string Busca_Codigo_Serial_Ticket(int ii_GBanca, string ii_Estacion, string ii_Secuencia, string ii_Documento, string ii_Fecha, int ii_Largo)
        {
            string ww_Texto = ii_GBanca.ToString() + "|" + ii_Estacion.Trim() + "|" + ii_Secuencia.Trim() + "|" + ii_Documento.Trim() + "|" + ii_Fecha.Trim();
            StringBuilder ww_Salida = new StringBuilder();
            using (SHA256 ww_Sha = SHA256.Create())
            {
                byte[] ww_Hash = ww_Sha.ComputeHash(Encoding.UTF8.GetBytes(ww_Texto));
                for (int i = 0; i < ii_Largo; i++)
                    ww_Salida.Append((ww_Hash[i % ww_Hash.Length] % 10).ToString());
            }
            return ww_Salida.ToString();
        }

        /// <summary>
        /// Random whole number from ii_Min to ii_Max, both included.
        /// </summary>
        public int GeneraRandon(int ii_Min, int ii_Max)
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(ii_Min, ii_Max + 1);
        }

        /// <summary>
        /// Value at position ii_Posicion (1 to 40) of a customer's control-number card, worked out
        /// from the card's number (nc_9201b) and date (fecha_mod_9201b): the first 4 bytes of the
        /// SHA-256 of "nc|yyyyMMddHHmmss|posicion", modulo 1000000.
        /// </summary>
        public int Pasa_NC(int ii_NC, DateTime ii_Fecha, int ii_Posicion)
        {
            string ww_Texto = ii_NC.ToString() + "|" + ii_Fecha.ToString("yyyyMMddHHmmss") + "|" + ii_Posicion.ToString();
            using (SHA256 ww_Sha = SHA256.Create())
            {
                byte[] ww_Hash = ww_Sha.ComputeHash(Encoding.UTF8.GetBytes(ww_Texto));
                return (int)(BitConverter.ToUInt32(ww_Hash, 0) % 1000000);
            }
        }

        /// <summary>
        /// The whole control-number card: 40 values, entry i being Pasa_NC at position i + 1.
        /// </summary>
        public int[] Pasa_LNC(int ii_NC, DateTime ii_Fecha)
        {
            int[] ww_Lista = new int[40];
            for (int i = 0; i < ww_Lista.Length; i++) ww_Lista[i] = Pasa_NC(ii_NC, ii_Fecha, i + 1);
            return ww_Lista;
        }

        /// <summary>
        /// Permission check of a user for a message code, done by CNL_DB.clave_ready_Esp
        /// (PClaveReady_Esp).
        /// </summary>
        public bool clave_ready_Esp(string ii_Usuario, string ii_CMSG, string ii_Tipo)
        {
            return new CNL_DB().clave_ready_Esp(ii_Usuario, ii_CMSG, ii_Tipo);
        }

        //================== Archivos

        /// <summary>
        /// Writes the line to the file, appending when ii_Agrega is true and replacing the file
        /// otherwise. Returns false when the file cannot be written (for example a Windows path
        /// on another system), without throwing.
        /// </summary>
        public bool GrabaFile_NLF(string ii_Nombre, string ii_Linea, bool ii_Agrega)
        {
            try
            {
                using (StreamWriter ww_Archivo = new StreamWriter(ii_Nombre, ii_Agrega))
                {
                    ww_Archivo.WriteLine(ii_Linea);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces (ii_Agrega false) or extends the file with the line, as GrabaFile_NLF. Used
        /// for the token file "token|yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public bool GrabaFile_Update(string ii_Nombre, string ii_Linea, bool ii_Agrega)
        {
            return GrabaFile_NLF(ii_Nombre, ii_Linea, ii_Agrega);
        }

        /// <summary>
        /// Appends the line to the trace file; false when it cannot be written.
        /// </summary>
        public bool GrabaFile(string ii_Nombre, string ii_Linea)
        {
            return GrabaFile_NLF(ii_Nombre, ii_Linea, true);
        }

        /// <summary>
        /// Appends the reply line to the trace file given; false when it cannot be written.
        /// </summary>
        public bool GrabaFile_Disco(string ii_Nombre, string ii_Linea)
        {
            return GrabaFile_NLF(ii_Nombre, ii_Linea, true);
        }

        /// <summary>
        /// Reads the whole file into rr_Texto with its lines joined (no separator). Returns false
        /// and leaves rr_Texto unchanged when it cannot be read.
        /// </summary>
        public bool LeeFile(string ii_Nombre, ref string rr_Texto)
        {
            try
            {
                rr_Texto = string.Join("", File.ReadAllLines(ii_Nombre));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //================== Red

        /// <summary>
        /// Address of the caller of the current request, "" when there is no request.
        /// </summary>
        public string GetIPAddress()
        {
            if (HttpContext.Current == null) return "";
            return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// Sends the message from ii_Desde to every address of ii_Destinos through the SMTP host
        /// (port 587, SSL, ii_Desde and ii_Clave as credentials). False when sending fails.
        /// </summary>
        public bool EnviaCorreo(string ii_Desde, string ii_Clave, string ii_Asunto, string ii_Mensaje, string ii_Host, List<string> ii_Destinos)
        {
            try
            {
                System.Net.Mail.MailMessage ww_Mensaje = new System.Net.Mail.MailMessage();
                ww_Mensaje.From = new System.Net.Mail.MailAddress(ii_Desde);
                foreach (string ww_Correo in ii_Destinos)
                    ww_Mensaje.To.Add(new System.Net.Mail.MailAddress(ww_Correo));
                ww_Mensaje.Subject = ii_Asunto;
                ww_Mensaje.Body = ii_Mensaje;

                System.Net.Mail.SmtpClient ww_Smtp = new System.Net.Mail.SmtpClient();
                ww_Smtp.Host = ii_Host;
                ww_Smtp.Port = 587;
                ww_Smtp.EnableSsl = true;
                ww_Smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                ww_Smtp.Credentials = new System.Net.NetworkCredential(ii_Desde, ii_Clave);
                ww_Smtp.Send(ww_Mensaje);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
