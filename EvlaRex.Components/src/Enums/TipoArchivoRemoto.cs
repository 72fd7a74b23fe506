namespace EvlaRex.Components.Enums
{
    /// <summary>
    /// Tipo de archivo remoto (propio de zonas de sonido)
    /// </summary>
    public enum TipoArchivoRemoto
    {
        /// <summary>
        /// Also selects the zip folder: bgm, mensajes or alarmas.
        /// </summary>
        MusicaFondo,
        Mensajes,
        Alarmas
    }
}
