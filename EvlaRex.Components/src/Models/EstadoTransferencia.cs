namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Enumerado con todos los posibles estados de una transferencia
    /// </summary>
    public enum EstadoTransferencia : int
    {
        /// <summary>
        /// Pendiente de iniciar
        /// </summary>
        Pendiente,
        /// <summary>
        /// Transferencia pausada
        /// </summary>
        Pausada,
        /// <summary>
        /// Transferencia iniciada
        /// </summary>
        Iniciada,
        /// <summary>
        /// Transferencia finalizada
        /// </summary>
        Terminada,
        /// <summary>
        /// El usuario ha cancelado la transferencia
        /// </summary>
        Cancelada,
        /// <summary>
        /// El proceso de transferencia ha generado una excepción que obliga a abortarla
        /// </summary>
        Error
    }
}
