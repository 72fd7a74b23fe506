using EvlaRex.Components.Logging.Legacy;

namespace EvlaRex.Components.Loggers
{
    /// <summary>
    /// Registrador de un sistema con los eventos que se registran de él
    /// </summary>
    public class IndexedLogger
    {
        public int ID;
        public ILogWriter Logger;
        public ZsmLogEvento Eventos;
    }
}
