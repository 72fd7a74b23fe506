using System;

namespace MireTro
{
    public interface IDesconexionEventSource
    {
        event EventHandler<SistemaZsmEventArgs> SistemaDesconectado;
    }
}
