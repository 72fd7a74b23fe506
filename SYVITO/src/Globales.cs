using System.Globalization;

namespace SYVITO
{
    /// <summary>
    /// Valores globales del programa.
    /// </summary>
    public static class Globales
    {
        /// <summary>
        /// Cultura del idioma elegido en las opciones; el arranque la pone según los datos.
        /// </summary>
        public static CultureInfo ci = CultureInfo.CurrentUICulture;
    }
}
