namespace MireTro
{
    /// <summary>
    /// ¿Que tipo de transferencia es?
    /// </summary>
    public enum TipoTransferencia
    {
        /// <summary>
        /// Direction of the transfer in progress, or none.
        /// </summary>
        Ninguna,
        Subiendo,
        Descargando,
        Actualizando
    }
}
