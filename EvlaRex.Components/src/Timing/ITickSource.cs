using System;

namespace EvlaRex.Components.Timing
{
    /// <summary>
    /// Fuente de ticks periódicos.
    /// </summary>
    public interface ITickSource
    {
        /// <summary>
        /// Llama a accion cada periodoMs milisegundos; una nueva llamada sustituye a la anterior.
        /// </summary>
        void Start(int periodoMs, Action accion);
    }
}
