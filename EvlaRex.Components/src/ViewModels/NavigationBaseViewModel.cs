using System;
using System.Linq;

using View = System.Windows.Controls.UserControl;

using EvlaRex.Components.Helpers;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Base abstracta para crear un viewmodel navegable.
    /// Maneja la cronología de navegación a través del CurrentPage de los miembros BaseViewModel.
    /// </summary>
    public abstract class NavigationBaseViewModel : BaseViewModel, INavigationService
    {
        #region Navigation State
        private bool _canGoBack;
        
        /// <summary>
        /// Obtiene información de si el <see cref="INavigationService.CurrentPage"/> has histórico previo.
        /// </summary>
        /// <returns><c>true</c> si la página actual puede rebotar hacia atrás.</returns>
        public bool CanGoBack
        {
            get
            {
                return _canGoBack;
            }
            private set
            {
                // SetProperty returns true only on a real change, so the event never fires for a
                // repeated value.
                if (SetProperty(ref _canGoBack, value))
                {
                    CanGoBackChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        
        private bool _canGoForward;
        
        /// <summary>
        /// Obtiene informa sobre si el <see cref="INavigationService.CurrentPage"/> has histórico de adelante.
        /// </summary>
        /// <returns><c>true</c> si el <see cref="INavigationService.CurrentPage"/> has una página cronológica que da adelante.</returns>
        public bool CanGoForward
        {
            get
            {
                return _canGoForward;
            }
            private set
            {
                // This mirrors CanGoBack: the event fires only on a real change.
                if (SetProperty(ref _canGoForward, value))
                {
                    CanGoForwardChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion
        #region Current Page
        private BaseViewModel _currentPage;
        /// <summary>
        /// Obtiene el viewmodel mostrado actualmente a través del View.
        /// </summary>
        public BaseViewModel CurrentPage
        {
            get { return _currentPage; }
            protected set
            {
                // Assigning the same page does nothing: the pager doesn't move and no events fire.
                if (SetProperty(ref _currentPage, value))
                {
                    // The pager moves first so CanGo values read afterwards match the new page.
                    _pager.GoTo(_currentPage);
                    OnCurrentPageChanged();
                }
            }
        }
        /// <summary>
        /// Lanza el evento CurrentPageChanged.
        /// </summary>
        private void OnCurrentPageChanged()
        {
            // CurrentPageChanged fires before CanGoBack and CanGoForward are updated, so listeners
            // still see the old values.
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);

            UpdateCanGoProperties();
        }
        /// <summary>
        /// Actualiza el estado de navegación en función a la página, obteniendo hacia atrás y adelante.
        /// </summary>
        private void UpdateCanGoProperties()
        {
            CanGoBack = _pager.CanGoPrevious;
            CanGoForward = _pager.CanGoNext;
        }
        #endregion
        #region Browse History
        /// <summary>
        /// Utiliza un <see cref="PagerHelper{BaseViewModel}"/> para guardar el historial de navegación de objetos <see cref="System.Windows.Controls.UserControl"/> (View).
        /// </summary>
        readonly PagerHelper<BaseViewModel> _pager = new PagerHelper<BaseViewModel>();

        /// <summary>
        /// Persigue historial de página utilizando el <see cref="PagerHelper{BaseViewModel}"/>.
        /// </summary>
        /// <param name="page">Página para navegar.</param>
        public void EnsurePage(BaseViewModel page)
        {
            // An index of -1 appends the page at the end of the history.
            EnsurePage(page, -1);
        }

        /// <summary>
        /// Persigue historial de página utilizando el <see cref="PagerHelper{BaseViewModel}"/>.
        /// </summary>
        /// <param name="page">Página para navegar.</param>
        /// <param name="index">Opcional. El índice para persi page. Usar índice -1 si se quiere insertar el valor último de la colección.</param>
        public void EnsurePage(BaseViewModel page, int index)
        {
            // A page already in the history is ignored, so duplicates never enter it.
            if (_pager.Contains(page))
            {
                return;
            }

            // The pager stores the page at the given index.
            _pager.EnsurePage(page, index);

            // If this was the first page, set it as the current page.
            if (_pager.Count == 1)
            {
                CurrentPage = page;
            }

            // Update CanGo properties
            UpdateCanGoProperties();
        }
        #endregion
        #region GoForward & GoBack Commands
        /// <summary>
        /// Remover explícitamente el <paramref name="page"/> de la historia de cronología de navegación.
        /// Probablemente llamado cuando se notifica a la página para limpiarse.
        /// </summary>
        /// <param name="page">La página</param>
        public void RemovePage(BaseViewModel page)
        {
            if (!_pager.Contains(page))
            {
                return;
            }

            // Remember the current page to detect whether the removal changed it.
            var prevPage = CurrentPage;

            // Remove from pager
            _pager.RemovePage(page);

            // Re-read the pager's current page. SetProperty makes this a no-op when nothing
            // changed.
            if ((Object)prevPage == (Object)CurrentPage)
            {
                // The page was in browse history, but the current page did not change.
                // Force a check now that the page is removed.
                CurrentPage = _pager.CurrentPage;
            }

            // Update CanGo properties.
            UpdateCanGoProperties();
        }

        /// <summary>
        /// Intercambiar la página actual para ir hacia adelante en la cronología navegación, si existe.
        /// </summary>
        public virtual void GoForward()
        {
            // When GoNext returns the same page, no events fire.
            CurrentPage = _pager.GoNext();
        }

        /// <summary>
        /// Intercambiar la página actual para ir hacia atrás en la cronología navegación, si existe.
        /// </summary>
        public virtual void GoBack()
        {
            // When GoPrevious returns the same page, no events fire.
            CurrentPage = _pager.GoPrevious();
        }
        #endregion
        
        #region INavigationService Implementation

        /// <summary>
        /// Se dispara cuando se cambia <see cref="CurrentPage"/>.
        /// </summary>
        public event EventHandler CurrentPageChanged;

        /// <summary>
        /// Se dispara cuando <see cref="CanGoBack"/>cambia.
        /// </summary>
        public event EventHandler CanGoBackChanged;

        /// <summary>
        /// Se dispara cuando <see cref="CanGoForward"/>cambia.
        /// </summary>
        public event EventHandler CanGoForwardChanged;
        #endregion
        #region BaseNavigationViewModel Overrides

        /// <summary>
        /// Cerrar todas las páginas en el pager que implementan <see cref="IClose"/>.
        /// </summary>
        protected override void OnClosing()
        {
            // Close all pages that implement IClose.
            foreach (var close in _pager.Pages.OfType<IClose>())
            {
                // Pages are closed before the base class closes this viewmodel.
                close.TryClose();
            }

            base.OnClosing();
        }
        #endregion
    }
}
