using MireTro;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Busca firmware más nuevo que el del dispositivo y lo notifica.
    /// </summary>
    public interface IUpdateScanner
    {
        void ScanForUpdates(Wzsm1040 zsm);
    }
}
