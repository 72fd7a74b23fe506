using System;

namespace EvlaRex.Components.Logging
{
    /// <summary>
    /// Fábrica por defecto: sus loggers descartan todo.
    /// </summary>
    public class NullLoggerFactory : ISimpleLoggerFactory
    {
        private class NullSimpleLogger : ISimpleLogger
        {
            public void Debug(string message)
            {
            }

            public void Debug(string message, params object[] args)
            {
            }
        }

        private static readonly ISimpleLogger Logger = new NullSimpleLogger();

        public ISimpleLogger GetLogger<T>(string nodo = "") where T : class
        {
            return Logger;
        }

        public ISimpleLogger GetLogger(Type logType, string nodo = "")
        {
            return Logger;
        }
    }
}
