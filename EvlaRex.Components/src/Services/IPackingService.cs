using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Exporta datos de un sistema a un paquete en segundo plano, informando por notificaciones.
    /// </summary>
    public interface IPackingService
    {
        void Empaquetar(PackingData datos);
    }
}
