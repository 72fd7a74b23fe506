using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Carga un paquete en los sistemas indicados; FileNotFoundException si el paquete no existe.
    /// </summary>
    public interface IUnpackingService
    {
        void CargarEnSistema(UnpackingData datos);
    }
}
