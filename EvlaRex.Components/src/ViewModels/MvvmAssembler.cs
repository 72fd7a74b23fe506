using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Navigation;

using EvlaRex.Components.Helpers;
using EvlaRex.Components.Helpers.Xaml;
using EvlaRex.Components.Models;
using EvlaRex.Components.UI;
using EvlaRex.Components.Views;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Clase estática que enlaza los objetos ViewModel con las vistas.
    /// </summary>
    public static class MvvmAssembler
    {
        #region Variables Privadas
        
        /// <summary>
        /// Objeto hepler que sabe obtener el ViewType asociado a un ViewModel.
        /// </summary>
        private static ViewModelResolver Resolver = new ViewModelResolver(typeof(MvvmAssembler).Assembly);
        
        /// <summary>
        /// Cache de navegaciones de las que tenemos que responsabilizarnos llamando a UnregisterNavControls().
        /// </summary>
        private static List<MvvmNavigationData> MvvmNavigationCache;
        
        /// <summary>
        /// Datos ViewModel-View de ventanas que quedan pendientes de procesar.
        /// </summary>
        private static List<MvvmBaseData> MvvmBaseDataCache = new List<MvvmBaseData>();

        /// <summary>
        /// Lista de tuplas de ViewModels y ventanas abiertas. Solamente se utiliza para saber que ventana tiene que cerrarse en respuesta a la petición CloseRequested  de un ViewModel.
        /// </summary>
        private static List<Tuple<BaseViewModel, Window>> ViewModelsAndWindows = new List<Tuple<BaseViewModel, Window>>();

        /// <summary>
        /// Lista de tuplas ViewModels + formularios abiertos. Solamente se utiliza para saber que ventana tiene que cerrarse en respuesta a la petición CloseRequested  de un ViewModel.
        /// </summary>
        private static List<Tuple<BaseViewModel, XamlEmbededForm>> ViewModelsAndForms = new List<Tuple<BaseViewModel, XamlEmbededForm>>();

        #endregion
        #region Navegación

        /// <summary>
        /// Enlaza el contenedor de página y los botones atrás/adelante del view con un servicio de navegación.
        /// Se crean nuevos controles usercontrol bajo demanda con cada cambio de página.
        /// </summary>
        /// <param name="navService">El servicio de navegación.</param>
        /// <param name="view">El view que contiene el contenedor de página y los botones adelante/atrás.</param>
        private static void RegisterNavControls(INavigationService navService, UserControl view)
        {
            // PageContainer is looked up by name and must exist, because
            // SetCurrentPageContainerContent writes into it on every page change. The GoForward
            // and GoBack buttons are optional.
            MvvmNavigationData navData = new MvvmNavigationData { NavigationService = navService, View = view, PageContainer = view.GetChild<ContentControl>("PageContainer") };

            // A missing button only means that direction gets no button wiring. Navigation itself
            // still works.
            var goForwardButton = view.GetChild<Button>("GoForward");
            if (goForwardButton != null)
            {
                goForwardButton.Click += BtnGoForward_Click;
                navService.CanGoForwardChanged += NavService_CanGoForwardChanged;
                // Sync the button with the current state now, because CanGoForwardChanged fires
                // only on later changes.
                goForwardButton.IsEnabled = navService.CanGoForward;
                navData.GoForwardButton = goForwardButton;
            }

            // This mirrors the forward-button wiring for the back direction.
            var goBackButton = view.GetChild<Button>("GoBack");
            if (goBackButton != null)
            {
                goBackButton.Click += BtnGoBack_Click;
                navService.CanGoBackChanged += NavService_CanGoBackChanged;
                goBackButton.IsEnabled = navService.CanGoBack;
                navData.GoBackButton = goBackButton;
            }

            // Page changes from here on reach the PageContainer through
            // NavService_CurrentPageChanged.
            navService.CurrentPageChanged += NavService_CurrentPageChanged;

            // The entry must be in the cache before SetCurrentPageContainerContent runs, because
            // that method finds it with Single.
            MvvmNavigationCache.Add(navData);

            // Give the new view its initial page.
            SetCurrentPageContainerContent(navService);
        }

        /// <summary>
        /// Elimina la conexión entre un UserControl y la página actual del NavigationBaseViewModel, establecida por RegisterNavControls().
        /// </summary>
        /// <param name="navService">Servicio de navegación que se está enlazando al View.</param>
        private static void UnregisterNavControls(INavigationService navService)
        {
            // Single throws if the service was never registered or was registered twice, so each
            // navigation service may be registered only once.
            MvvmNavigationData navData = MvvmNavigationCache.Single((item) => item.NavigationService == navService);

            // Unsubscribe only what RegisterNavControls subscribed; a button that was absent got
            // no handlers.
            if (navData.GoForwardButton != null)
            {
                navData.GoForwardButton.Click -= BtnGoForward_Click;
                navService.CanGoForwardChanged -= NavService_CanGoForwardChanged;
            }

            if (navData.GoBackButton != null)
            {
                navData.GoBackButton.Click -= BtnGoBack_Click;
                navService.CanGoBackChanged -= NavService_CanGoBackChanged;
            }

            navService.CurrentPageChanged -= NavService_CurrentPageChanged;

            // After removal, events from this service would no longer find an entry.
            MvvmNavigationCache.Remove(navData);
        }

        private static void BtnGoForward_Click(object sender, RoutedEventArgs e)
        {
            // One static handler serves every registered view, so the clicked button identifies
            // the entry. Each button may belong to only one entry.
            MvvmNavigationData navData = MvvmNavigationCache.Single((item) => item.GoForwardButton == sender);

            navData.NavigationService.GoForward();
        }

        private static void BtnGoBack_Click(object sender, RoutedEventArgs e)
        {
            // This works the same way as the forward button.
            MvvmNavigationData navData = MvvmNavigationCache.Single((item) => item.GoBackButton == sender);

            navData.NavigationService.GoBack();
        }

        private static void NavService_CanGoForwardChanged(object sender, EventArgs e)
        {
            var ns = (INavigationService)sender;
            // The sender is the navigation service. Single requires it to be registered exactly
            // once.
            var navData = MvvmNavigationCache.Single((item) => item.NavigationService == sender);

            if (navData.GoForwardButton != null)
            {
                navData.GoForwardButton.IsEnabled = ns.CanGoForward;
            }
        }

        private static void NavService_CanGoBackChanged(object sender, EventArgs e)
        {
            var ns = (INavigationService)sender;
            // This mirrors the forward case for CanGoBack.
            var navData = MvvmNavigationCache.Single((item) => item.NavigationService == sender);

            if (navData.GoBackButton != null)
            {
                navData.GoBackButton.IsEnabled = ns.CanGoBack;
            }
        }

        private static void NavService_CurrentPageChanged(object sender, EventArgs e)
        {
            // The sender is the navigation service whose CurrentPage just changed.
            SetCurrentPageContainerContent((INavigationService)sender);
        }

        /// <summary>
        /// Poner el viewmodel que hay actualmente en la página del <paramref name="nav"/>.CurrentPage.
        /// </summary>
        private static void SetCurrentPageContainerContent(INavigationService nav)
        {
            // The view cache is per navigation service, so two navigable views never share page
            // views.
            MvvmNavigationData navData = MvvmNavigationCache.Single((item) => item.NavigationService == nav);

            // Recuperar el view del viewmodel por resolución.
            UserControl view = navData.ViewCache.SingleOrDefault((v) => v.DataContext == nav.CurrentPage);

            // A cached view is reused when its DataContext is the current page viewmodel.
            // Otherwise a new view of the resolved type is built.
            if (view == null)
            {
                // No tenemos view para este viewmodel. Buscamos el tipo del view en la lista y creamos uno.
                view = (UserControl)Activator.CreateInstance(Resolver.ResolveViewType(nav.CurrentPage.GetType()));
                BaseViewModel viewModel = nav.CurrentPage;
                // Wiring adds the view to MvvmBaseDataCache, so its visibility changes reach the
                // page viewmodel.
                WireWpfUserControl(view, viewModel);
            }

            // Meter el view resuelto en el control contenedor.
            navData.PageContainer.Content = view;
        }

        /// <summary>
        /// Enlaza un UserControl con su DataContext de acuerdo al estado de su Visibility
        /// </summary>
        private static void WireWpfUserControl(UserControl view, BaseViewModel viewModel)
        {
            // These handlers are static and shared by every page view. The view is found again by
            // sender.
            view.IsVisibleChanged += View_IsVisibleChanged;
            view.Unloaded += View_Unloaded;

            MvvmBaseData mvvmbasedata = new MvvmBaseData { View = view, ViewModel = viewModel };
            // The cache entry must exist before any visibility event fires, because
            // View_IsVisibleChanged looks it up with Single.
            MvvmBaseDataCache.Add(mvvmbasedata);
            view.DataContext = viewModel;
        }

        private static void View_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UserControl view = (UserControl)sender;
            // Single requires each view to be wired exactly once.
            BaseViewModel viewModel = MvvmBaseDataCache.Single((item) => item.View == view).ViewModel;

            // Showing and hiding a page view is reported to its viewmodel as appearing or
            // disappearing.
            if (view.IsVisible)
            {
                viewModel.ViewIsAppearing();
            }
            else
            {
                viewModel.ViewIsDisappearing();
            }

        }

        private static void View_Unloaded(object sender, RoutedEventArgs e)
        {
            var view = (UserControl)sender;
            // Look up the entry before unhooking, because removal happens last.
            MvvmBaseData mvvmBaseData = MvvmBaseDataCache.Single((item) => item.View == view);
            
            // After unloading, this view no longer reports visibility changes, even if it is
            // loaded again.
            view.Unloaded -= View_Unloaded;
            view.IsVisibleChanged -= View_IsVisibleChanged;

            MvvmBaseDataCache.Remove(mvvmBaseData);
        }
        #endregion
        #region Construir Windows/Forms/UserControls
        /// <summary>
        /// Constructor.
        /// </summary>
        static MvvmAssembler()
        {
            // Create the list here so it exists before any registration.
            MvvmNavigationCache = new List<MvvmNavigationData>();

            // WPF windows opened here must not end the application when they close. A WinForms
            // program has no WPF Application of its own, so one is made on first use.
            (Application.Current ?? new Application()).ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        /// <summary>
        /// Construye e inicializa un form basándose en un viewmodel.
        /// Ésta función NO muestra el form; necesitas llamar form.ShowDialog() o form.Show() en tu propio código.
        /// </summary>
        /// <typeparam name="V">El tipo de objeto de vista hija para el XamlEmbededForm parent.</typeparam>
        /// <param name="viewModel">El ViewModel para darle al form.</param>
        public static System.Windows.Forms.Form BuildForm<V>(BaseViewModel viewModel) where V : FrameworkElement
        {
            // V is used directly as the child view type; the resolver is skipped.
            return BuildForm(viewModel, typeof(V));
        }

        public static System.Windows.Forms.Form BuildForm(BaseViewModel viewModel)
        {
            // The view type comes from the resolver, based on the viewmodel's type.
            var viewType = Resolver.ResolveViewType(viewModel.GetType());

            return BuildForm(viewModel, viewType);
        }

        /// <summary>
        /// Construye un form.
        /// </summary>
        /// <param name="viewModel">El objeto viewModel.</param>
        /// <param name="viewType">Tipo de view que encapsulará la función.</param>
        /// <returns>Una instancia de <see cref="XamlEmbededForm"/> que contendrá el objeto view solicitado.</returns>
        private static System.Windows.Forms.Form BuildForm(BaseViewModel viewModel, Type viewType)
        {
            XamlEmbededForm form = new XamlEmbededForm();

            // The view type needs a public parameterless constructor for Activator.
            var child = Activator.CreateInstance(viewType) as FrameworkElement;
            form.EmbededChild = child;

            // Conectar los eventos de control del Form
            form.Shown += XamlForm_Shown;
            // Closing notifies the viewmodel; disposing removes all wiring and the pairing.
            form.FormClosed += XamlForm_Closed;
            form.Disposed += XamlForm_Disposed;

            // The form caption follows the viewmodel's Title property through WinForms data
            // binding.
            form.DataBindings.Add("Text", viewModel, "Title");

            // Conectar los eventos relevantes del ViewModel para cerrar la ventana
            viewModel.CloseRequested += BaseViewModel_Form_CloseRequested;

            // Navigation wiring applies only to viewmodels that implement INavigationService. They
            // are passed on as NavigationBaseViewModel, with the child as a UserControl.
            if (viewModel is INavigationService)
            {
                RegisterNavControls(viewModel as NavigationBaseViewModel, child as UserControl);
            }

            // DataContext is set after navigation wiring, so the first page is already in the
            // container when bindings evaluate.
            child.DataContext = viewModel;

            // The pairing lets close requests and form events find each other. XamlForm_Disposed
            // removes it.
            ViewModelsAndForms.Add(new Tuple<BaseViewModel, XamlEmbededForm>(viewModel, (XamlEmbededForm)form));

            return form;
        }

        /// <summary>
        /// Construye un objeto window.
        /// </summary>
        /// <typeparam name="V">El tipo de objeto de vista.</typeparam>
        /// <param name="viewModel">El objeto viewModel.</param>
        /// <returns>Una instancia de <see cref="V"/> que contendrá el objeto view solicitado.</returns>
        public static Window Build<V>(BaseViewModel viewModel) where V : Window
        {
            // V must have a public parameterless constructor.
            V window = Activator.CreateInstance<V>();

            // Conectar los eventos de control de la vista
            window.Loaded += Window_Loaded;
            // Window_Closed undoes this wiring and removes the pairing.
            window.Closed += Window_Closed;

            // Conectar los eventos relevantes del ViewModel para cerrar la ventana
            viewModel.CloseRequested += BaseViewModel_Window_CloseRequested;
            
            // The viewmodel is stored both as DataContext and in the pairing list; the event
            // handlers use the pairing.
            window.DataContext = viewModel;

            // GetWindowFromViewModel and GetViewModelFromWindow use Single, so a window or
            // viewmodel may appear in only one pairing.
            ViewModelsAndWindows.Add(new Tuple<BaseViewModel, Window>(viewModel, (Window)window));

            return (Window)window;
        }

        /// <summary>
        /// Construye un objeto <see cref=" System.Windows.Controls.UserControl" />.
        /// </summary>
        /// <typeparam name="V">El tipo de objeto de vista.</typeparam>
        /// <param name="viewModel">El objeto viewModel.</param>
        /// <returns>Una instancia de <see cref="UserControl" /> que contendrá el objeto view solicitado.</returns>
        public static System.Windows.Forms.UserControl BuildUserControl<V>(BaseViewModel viewModel) where V : FrameworkElement
        {
            // No pairing is kept for user controls; handlers find the viewmodel through the
            // child's DataContext.
            var userControl = new XamlEmbededUserControl();
            var child = Activator.CreateInstance<V>();
            userControl.EmbededChild = child;

            // The handlers read the child's DataContext, which must be a BaseViewModel by the time
            // Load or Unloaded fires.
            BindToUserControl(userControl, viewModel);

            child.DataContext = viewModel;

            return userControl;
        }

        /// <summary>
        /// Enlaza eventos importantes relacionados con el control del usuario y ViewModel.
        /// </summary>
        /// <param name="userControl"></param>
        /// <param name="viewModel"></param>
        public static void BindToUserControl(XamlEmbededUserControl userControl, BaseViewModel viewModel)
        {
            // WPF Unloaded on the child signals disappearing; WinForms Load on the wrapper signals
            // appearing.
            userControl.EmbededChild.Unloaded += UserControl_EmbededChild_Unloaded;
            userControl.Disposed += UserControl_Disposed;
            userControl.Load += UserControl_Load;
        }

        #region Process UserControl Events
        /// <summary>
        /// Controlar el evento Load del envoltorio UserControl XamlEmbededUserControl.
        /// La función tarda un poco en Load ver que el EmbededChild en realidad es cargado y así recibe alerta en su respectivo viewmodel.
        /// </summary>
        private static void UserControl_Load(object sender, EventArgs e)
        {
            // The wrapper's Load stands in for the child becoming visible.
            var control = (XamlEmbededUserControl)sender;

            ((BaseViewModel)control.EmbededChild.DataContext).ViewIsAppearing();
        }

        /// <summary>
        /// Control del evento Disposed del control envoltorio XamlEmbededUserControl.
        /// </summary>
        private static void UserControl_Disposed(object sender, EventArgs e)
        {
            // The viewmodel is read here but nothing is done with it.
            var control = (XamlEmbededUserControl)sender;
            BaseViewModel viewmodel = (BaseViewModel)control.EmbededChild.DataContext;

            // Unhook everything BindToUserControl hooked, so the static handlers don't keep the
            // control alive.
            control.Disposed -= UserControl_Disposed;
            control.Load -= UserControl_Load;
            control.EmbededChild.Unloaded -= UserControl_EmbededChild_Unloaded;
        }

        private static void UserControl_EmbededChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // The sender is the embedded child, not the wrapper.
            var userControl = (FrameworkElement)sender;
            var viewModel = (BaseViewModel)userControl.DataContext;

            // notificar a algún objeto listo para apagar las cosas (ej. tareas de fondo).
            viewModel.ViewIsDisappearing();
        }

        #endregion
        #region Process Window Events

        /// <summary>
        /// Requests other than Accept and Cancel close the window without setting DialogResult.
        /// </summary>
        private static void BaseViewModel_Window_CloseRequested(object sender, CloseRequestedEventArgs e)
        {
            Window window = GetWindowFromViewModel((BaseViewModel)sender);

            switch (e.Request)
            {
                case CloseRequest.Cancel:
                    // WPF lets DialogResult be set only on a window opened with ShowDialog.
                    // Windows closed with Accept or Cancel must therefore be shown that way.
                    window.DialogResult = false;
                    break;
                case CloseRequest.Accept:
                    window.DialogResult = true;
                    break;
            }

            // Operations done to properly dispose Window were performed in Window_Closed() event.
            window.Close();
        }

        /// <summary>
        /// The viewmodel must be looked up before the pairing is removed at the end.
        /// </summary>
        private static void Window_Closed(object sender, EventArgs e)
        {
            var window = (Window)sender;
            var viewModel = GetViewModelFromWindow(window);
            // Every close path reaches here, including the user closing the window, so the
            // viewmodel always hears it is disappearing.
            viewModel.ViewIsDisappearing();
            viewModel.CloseRequested -= BaseViewModel_Window_CloseRequested;
            window.Loaded -= Window_Loaded;
            window.Closed -= Window_Closed;

            // Remove the pairing last; later lookups for this window would throw.
            BorrarTupla(window);
        }

        private static void BorrarTupla(Window window)
        {
            // Single throws if the window has no pairing or has more than one.
            var toBeRemoved = ViewModelsAndWindows.Single(t => t.Item2 == window);
            ViewModelsAndWindows.Remove(toBeRemoved);
        }

        private static void Window_Loaded(object sender, EventArgs e)
        {
            var window = (Window)sender;
            var viewModel = GetViewModelFromWindow(window);

            // Loaded is treated as the window appearing.
            viewModel.ViewIsAppearing();
        }

        #endregion
        
        #region Process XamlEmbededForm Events
        /// <summary>
        /// Dado una instancia de WPF Window, recuperar su tupla homóloga en Form (C#) para sacar el ViewModel.
        /// </summary>
        /// <param name="window">La instancia de WPF Window para enlazar con el ViewModel.</param>
        /// <returns>Una instancia de BaseViewModel solicitado por el parámetro.</returns>
        private static BaseViewModel GetViewModelFromWindow(Window window)
        {
            // The window must have exactly one pairing.
            return ViewModelsAndWindows.Single(t => t.Item2 == window).Item1;
        }

        /// <summary>
        /// Obtener el Window desde la tupla View-ViewModel.
        /// </summary>
        /// <param name="viewModel">El ViewModel asociado a la ventana.</param>
        private static Window GetWindowFromViewModel(BaseViewModel viewModel)
        {
            // A viewmodel paired with two windows would make Single throw.
            return ViewModelsAndWindows.Single(t => t.Item1 == viewModel).Item2;
        }
        
        /// <summary>
        /// Return the ViewModel stored in the View-ViewModel tuple.
        /// </summary>
        private static BaseViewModel GetViewModelFromForm(XamlEmbededForm form)
        {
            // The form must have exactly one pairing.
            return ViewModelsAndForms.Single(t => t.Item2 == form).Item1;
        }

        /// <summary>
        /// Return the stored Form whose ViewModel is <paramref name="viewModel"/>.
        /// </summary>
        private static XamlEmbededForm GetFormFromViewModel(BaseViewModel viewModel)
        {
            // Each viewmodel may be paired with only one form.
            return ViewModelsAndForms.Single(t => t.Item1 == viewModel).Item2;
        }

        /// <summary>
        /// Process an Closed event from a Form.
        /// Call ViewModel.ViewIsDisappearing() and ViewModel.Close().
        /// </summary>
        private static void XamlForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The pairing still exists here; it is removed only on Disposed.
            var viewModel = GetViewModelFromForm((XamlEmbededForm)sender);
            // Closing the form reports disappearing first, then lets a closeable viewmodel close
            // itself.
            viewModel.ViewIsDisappearing();

            (viewModel as IClose)?.TryClose();
        }

        /// <summary>
        /// All cleanup happens on Disposed, not on FormClosed, so a form that is closed but not
        /// disposed stays paired.
        /// </summary>
        private static void XamlForm_Disposed(object sender, EventArgs e)
        {
            var form = (XamlEmbededForm)sender;

            form.Shown -= XamlForm_Shown;
            form.FormClosed -= XamlForm_Closed;
            form.Disposed -= XamlForm_Disposed;

            // The viewmodel must be looked up before BorrarTupla removes the pairing.
            var viewModel = GetViewModelFromForm(form);
            viewModel.CloseRequested -= BaseViewModel_Form_CloseRequested;

            // Navigation is unregistered only when BuildForm registered it, under the same
            // INavigationService test.
            if (viewModel is INavigationService)
            {
                UnregisterNavControls((INavigationService)viewModel);
            }

            BorrarTupla(form);
        }

        private static void BorrarTupla(XamlEmbededForm form)
        {
            var toBeRemoved = ViewModelsAndForms.Single(t => t.Item2 == form);
            ViewModelsAndForms.Remove(toBeRemoved);
        }

        /// <summary>
        /// Process a Show event in a Form.
        /// Call to ViewModel.ViewIsAppearing() in Form
        /// </summary>
        private static void XamlForm_Shown(object sender, EventArgs e)
        {
            // Shown, not Load, marks the form appearing.
            var viewModel = GetViewModelFromForm((XamlEmbededForm)sender);

            viewModel.ViewIsAppearing();
        }

        /// <summary>
        /// Process Close request of BaseViewModel
        /// Find the Form asociated to BaseViewModel and close.
        /// </summary>
        private static void BaseViewModel_Form_CloseRequested(object sender, CloseRequestedEventArgs e)
        {
            // Requests other than Accept and Cancel close the form with Abort.
            var form = GetFormFromViewModel((BaseViewModel)sender);

            switch (e.Request)
            {
                case CloseRequest.Cancel:
                    form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case CloseRequest.Accept:
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                default:
                    form.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    break;
            }

            // Close raises FormClosed, which calls XamlForm_Closed.
            form.Close();
        }
        #endregion
        #endregion
        #region Clases Privadas de Apoyo
        /// <summary>
        /// Contiene la tupla de valores ViewModel-View que representa a un set de datos para  PagerHelper y una cache de UserControls.
        /// </summary>
        private sealed class MvvmNavigationData
        {
            public INavigationService NavigationService;

            public UserControl View;

            /// <summary>
            /// Either button may be null when the view lacks it.
            /// </summary>
            public Button GoForwardButton, GoBackButton;

            public ContentControl PageContainer;

            /// <summary>
            /// Cache de user controls.
            /// </summary>
            public IList<UserControl> ViewCache = new List<UserControl>();
        }

        /// <summary>
        /// Contiene la tupla de valores ViewModel-View que representa el lado no-navegación de MvvmNavigationData.
        /// </summary>
        sealed class MvvmBaseData
        {
            public BaseViewModel ViewModel;

            public UserControl View;

        }
        #endregion
    }
}
