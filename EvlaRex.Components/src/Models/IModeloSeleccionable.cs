using System;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Interface más integrada de IZsmSeleccionable
    /// </summary>
    public interface IModeloSeleccionable
    {
        /// <summary>
        /// Raised when Seleccionado changes.
        /// </summary>
        event EventHandler SeleccionadoChanged;
        bool Seleccionado { get; set; }
    }
}
