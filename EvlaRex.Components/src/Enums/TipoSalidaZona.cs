namespace EvlaRex.Components.Enums
{
    /// <summary>
    /// Tipo de salida de una zona sin especificar
    /// </summary>
    public enum TipoSalidaZona
    {
        /// <summary>
        /// Tipo de salida que depende de la salida por defecto de la zona.
        /// </summary>
        PorDefecto = 0,
        /// <summary>
        /// Tipo de salida asignada a los mensajes programados
        /// </summary>
        MensajeProgramado,
        /// <summary>
        /// Tipo de salida asignado para los mensajes directos
        /// </summary>
        MensajeDirecto,
        /// <summary>
        /// Output kinds without doc comments.
        /// </summary>
        Alarma,
        Sip
    }
}
