using System;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// View model que navega entre páginas (asistentes); la vista muestra CurrentPage y habilita los
    /// botones de avance y retroceso.
    /// </summary>
    public interface INavigationService
    {
        BaseViewModel CurrentPage { get; }

        bool CanGoBack { get; }

        bool CanGoForward { get; }

        event EventHandler CurrentPageChanged;

        event EventHandler CanGoBackChanged;

        event EventHandler CanGoForwardChanged;

        void GoBack();

        void GoForward();
    }
}
