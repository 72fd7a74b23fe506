/*
 * Extends IZsmDetector with a settable shared object and two events that use the discovered-device
 * handler signature.
 */
using MireTro;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Fuente de descubrimiento de Zsm10-40
    /// </summary>
    public interface IDiscoveryService : IZsmDetector
    {
        object RootSync { get; set; }

        event DispositivoDescubiertoEventHandler GuardandoDispositivoLocal;

        event DispositivoDescubiertoEventHandler SistemaLocalIniciado;
    }
}
