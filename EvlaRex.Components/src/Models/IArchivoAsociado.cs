using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Interface de información sobre un archivo de audio asociado al mensaje o
    /// alarma
    /// </summary>
    public interface IArchivoAsociado
    {
        /// <summary>
        /// File name as it appears inside the package folder.
        /// </summary>
        string Nombre { get; }

        TipoArchivoRemoto Tipo { get; }
    }
}
