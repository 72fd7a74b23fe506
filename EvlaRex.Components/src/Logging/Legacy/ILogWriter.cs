namespace EvlaRex.Components.Logging.Legacy
{
    /// <summary>
    /// Interface para escribir en un log de actividad / debug
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Each element of args is one value of the log line.
        /// </summary>
        void Escribir(string[] args);
    }
}
