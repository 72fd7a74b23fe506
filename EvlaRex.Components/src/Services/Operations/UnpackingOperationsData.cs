using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services.Operations
{
    /// <summary>
    /// Estado compartido por la cadena de carga de un paquete en un sistema.
    /// </summary>
    public class UnpackingOperationsData : IHasIdNotification, IHasIdSistema
    {
        public UnpackingData Data;

        public int IdNotification { get; set; }

        public int IdSistema { get; set; }
    }
}
