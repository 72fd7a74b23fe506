using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Interface de DescripcionZona pero que un mínimo de propiedades se puedan
    /// actualizar incluso desde afuera.
    /// </summary>
    public interface IDescripcionZonaEditable : IDescripcionZona
    {
        /// <summary>
        /// Cuál es la salida por defecto para esta zona
        /// </summary>
        new SalidaZona SalidaPorDefecto { get; set; }
    }
}
