namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Enumerado con todos los tipos de transferencias que puede generar el sistema desde
    /// el gestor de transferencias
    /// </summary>
    public enum TipoTransferencia : int
    {
        /// <summary>
        /// Envío de 1 archivo
        /// </summary>
        Envio,
        /// <summary>
        /// Descarga de 1 archivo
        /// </summary>
        Descarga,
        /// <summary>
        /// Copia de 1 archivo
        /// </summary>
        Copia,
        /// <summary>
        /// Envío de lote de archivos
        /// </summary>
        EnvioLote,
        /// <summary>
        /// Descarga de lote de archivos
        /// </summary>
        DescargaLote
    }
}
