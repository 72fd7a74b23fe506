using System;

namespace EvlaRex.Components.Operations
{
    /// <summary>
    /// Interface para implementar todas las operaciones que usa la clase
    /// ConcatenatedOperation para generar un workflow enlazado
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IChainedOperation<T>
    {
        /// <summary>
        /// Método simil ejecutar
        /// </summary>
        /// <param name="args"></param>
        void Start(T args);


        /// <summary>
        /// Métod de cancelareión
        /// </summary>
        void Cancel(T args);

        /// <summary>
        /// The operation to run after this one; null ends the chain.
        /// </summary>
        IChainedOperation<T> Next { get; }

        /// <summary>
        /// Raised when Start finishes successfully.
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Raised when the operation fails.
        /// </summary>
        event EventHandler Failed;
    }
}
