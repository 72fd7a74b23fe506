using System;
using System.IO;
using MireTro;

namespace EvlaRex.Components.Logging
{
    /// <summary>
    /// Loggers de comunicaciones que añaden líneas con fecha y origen a un único archivo de texto.
    /// </summary>
    public class FileLoggerFactory : ILoggerFactory
    {
        private class FileLogger : ILogger
        {
            private readonly FileLoggerFactory _factory;
            private readonly string _etiqueta;

            public FileLogger(FileLoggerFactory factory, string etiqueta)
            {
                _factory = factory;
                _etiqueta = etiqueta;
            }

            public void Debug(string msg)
            {
                _factory.Escribir(_etiqueta, msg);
            }

            public void Debug(string msg, params object[] args)
            {
                Debug(string.Format(msg, args));
            }
        }

        private readonly string _archivo;
        private readonly object _sync = new object();

        public FileLoggerFactory(string archivo)
        {
            _archivo = archivo;
        }

        public ILogger ParaZsm(int idSistema)
        {
            return new FileLogger(this, "ID " + idSistema);
        }

        public ILogger ParaRepositorio()
        {
            return new FileLogger(this, "Repositorio");
        }

        private void Escribir(string etiqueta, string mensaje)
        {
            lock (_sync)
                File.AppendAllText(_archivo, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, etiqueta, mensaje, Environment.NewLine));
        }
    }
}
