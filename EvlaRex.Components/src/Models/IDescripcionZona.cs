using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Describes one output zone of a sound system.
    /// </summary>
    public interface IDescripcionZona
    {
        /// <summary>
        /// Si esta zona está configurada en la salida de la zona sonora
        /// </summary>
        bool Disponible { get; }

        /// <summary>
        /// Número de zona 0 - 63, pero visualmente es "1"-64"
        /// </summary>
        int Zona { get; }

        /// <summary>
        /// Nombre de la zona dada por defecto por el instalador o directamente por el usuario
        /// No necesariamente tiene que ser único
        /// </summary>
        string NombreZona { get; }

        /// <summary>
        /// Cuál es la configuración de esta zona según su última carga conocida
        /// </summary>
        TipoSalidaZona TipoSalida { get; }

        /// <summary>
        /// Nombre de la salida: General-X e IDMensaje, IDAlarma...
        /// </summary>
        string Nombre { get; }

        /// <summary>
        /// Salida a la que apunta esta zona en su configuración por defecto
        /// </summary>
        SalidaZona SalidaPorDefecto { get; }
    }
}
