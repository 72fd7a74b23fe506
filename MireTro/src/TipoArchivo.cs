namespace MireTro
{
    /// <summary>
    /// Determina el tipo del archivo
    /// </summary>
    public enum TipoArchivo
    {
        /// <summary>
        /// Archivo de audio de mensaje
        /// </summary>
        Mensaje,
        /// <summary>
        /// Archivo de audio de alarma
        /// </summary>
        Alarma,
        /// <summary>
        /// Archivo de audio de musica de fondo
        /// </summary>
        MusicaFondo,
        /// <summary>
        /// The explicit value 99 keeps this member clear of any new file types appended after
        /// MusicaFondo.
        /// </summary>
        NoAplicable = 99,
    }
}
