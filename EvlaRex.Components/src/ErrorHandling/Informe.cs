/*
 * Holds one crash report as a data contract for JSON serialization; only members marked DataMember
 * are written, under the snake_case names given in their attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvlaRex.Components.ErrorHandling
{
    /// <summary>
    /// Estructura que guarda detalles del informe de errores
    /// generados.
    /// </summary>
    [DataContract]
    public class Informe
    {
        /// <summary>
        /// Has no DataMember of its own, so it reaches the JSON only through StringDate.
        /// </summary>
        public DateTime Fecha;

        [DataMember(Name = "id_customer")]
        public int IDCustomer;

        [DataMember(Name = "os_version")]
        public string OSVersion;

        [DataMember(Name = "app_version")]
        public string AppVersion;

        [DataMember(Name = "is_net_exception")]
        public bool IsNetException;

        [DataMember(Name = "stacktrace")]
        public string StackTrace;

        [DataMember(Name = "last_log_entries")]
        public IList<string> UltimosSucesos;

        [DataMember(Name = "is_logger_enabled")]
        public bool IsLoggerEnabled;

        [DataMember(Name = "description")]
        public string Description;

        [DataMember(Name = "type")]
        public string TypeName;

        [DataMember(Name = "date")]
        public string StringDate
        {
            // The round-trip "o" format keeps the DateTime kind, so a UTC value such as one from
            // DateTime.UtcNow ends in Z.
            get { return Fecha.ToString("o"); }
            set
            {
                // Text that cannot be parsed leaves Fecha at the default DateTime instead of
                // failing deserialization.
                try { Fecha = DateTime.Parse(value); }
                catch (FormatException) { Fecha = new DateTime(); }
            }
        }
    }
}
