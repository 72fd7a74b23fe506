namespace EvlaRex.Components.Logging
{
    /// <summary>
    /// Logger mínimo funcional que será inyectado para no depender de ningún mecanismo de logging
    /// </summary>
    public interface ISimpleLogger
    {
        /// <summary>
        /// The params overload takes a format string and its arguments.
        /// </summary>
        void Debug(string message);
        void Debug(string message, params object[] args);
    }
}
