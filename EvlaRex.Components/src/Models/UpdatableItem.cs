namespace EvlaRex.Components.Models
{
    /// <summary>
    /// The result of checking one file for update.
    /// </summary>
    public interface IUpdateCheck
    {
        /// <summary>
        /// Obtiene el resultado de la comprobación
        /// </summary>
        UpdateCheckResult Result { get; }

        /// <summary>
        /// Obtiene la explicación del resultado de la comprobación en el idioma indicado
        /// </summary>
        /// <param name="culture"></param>
        /// <returns></returns>
        string GetText(System.Globalization.CultureInfo culture);
    }

    /// <summary>
    /// Resultado de una comprobación de actualizaciones
    /// </summary>
    public enum UpdateCheckResult
    {
        /// <summary>
        /// La comprobación es correcta, el archivo debe actualirzase
        /// </summary>
        Ok,
        /// <summary>
        /// Comprobación fallida, el archivo no debe actualizarse
        /// </summary>
        Error,
        /// <summary>
        /// Comprobación correcta, no es necesario actualizar el archivo
        /// </summary>
        Warning
    }

}
