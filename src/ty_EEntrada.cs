/*
 * Holds one request frame as text fields that all start empty; nothing in the class splits or
 * checks the frame.
 */
namespace TELVADEX
{
    /// <summary>
    /// The fields of a request frame @cmd#Tipo#Serial#Usuario#Password#Fecha#Compania#Estacion#Data%.
    /// </summary>
    public class ty_EEntrada
    {
        public string cmd = "";
        public string Tipo = "";
        public string Serial = "";
        public string Usuario = "";
        public string Password = "";
        public string Fecha_C = "";
        public string Compania = "";
        public string Estacion = "";
        public string Data = "";
        /// <summary>
        /// Version and SError have no slot in the frame layout given above.
        /// </summary>
        public string Version = "";
        public string SError = "";
    }
}
