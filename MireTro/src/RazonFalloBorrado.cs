namespace MireTro
{
    /// <summary>
    /// Razones por las que el controlador devuelve un fallo borrando un archivo.
    /// </summary>
    public enum RazonFalloBorrado
    {
        /// <summary>
        /// Success is part of this enum, so a result value does not always mean failure.
        /// </summary>
        BorradoOk,
        Desconocido,
        NoExiste,
        EnUso
    }
}
