using System.Windows;

namespace EvlaRex.Components.Helpers.Xaml
{
    /// <summary>
    /// Búsqueda de elementos con nombre dentro de una vista WPF.
    /// </summary>
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// El elemento con ese x:Name en el ámbito de nombres de la vista, o null si no existe o es de
        /// otro tipo.
        /// </summary>
        public static T GetChild<T>(this FrameworkElement element, string name) where T : class
        {
            return element.FindName(name) as T;
        }
    }
}
