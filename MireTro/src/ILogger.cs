namespace MireTro
{
    /// <summary>
    /// Interfaz generica para loggear eventos relacionados con comunicacion ZSM
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes a debug message.
        /// </summary>
        void Debug(string msg);
        void Debug(string msg, params object[] args);
    }
}
