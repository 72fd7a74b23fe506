/*
 * Lets the user bind numbered keys to named resources through an IControlBotones component.
 * AsignacionTeclasViewModel builds one AsignacionItemViewModel per background-music directory.
 * Each child lists the keys already bound to its Title, with a command to unbind them, and every
 * other key in the component's assignments, with a command to bind it to itself. Keys are shown
 * 1-based and converted back to 0-based for the component. The parent forwards ViewIsAppearing and
 * ViewIsDisappearing to every child, and a child only refreshes on AsignacionesChanged between
 * those two calls.
 */
using System;
using System.Collections.ObjectModel;
using MireTro;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Input;

namespace EvlaRex.Components.ViewModels
{
    public class AsignacionItemViewModel : BaseViewModel
    {
        public class TeclaAction
        {
            public TeclaAction(ushort numero, Action<ushort> action)
            {
                Numero = numero;
                // The lambda reads the Numero property when the command executes, not when it is
                // built, so a later change to Numero changes the number the callback receives.
                Action = new RelayCommand(() => action(Numero));
            }

            public string Name
            {
                get { return StringManager.GetString("asignacionteclas_tecla_x", Numero); }
            }

            public ushort Numero { get; set; }
            public ICommand Action { get; set; }
        }
        private IControlBotones _controlBotones;
        private Dispatcher _dispatcher;

        public ObservableCollection<TeclaAction> Items { get; private set; }
        public ObservableCollection<TeclaAction> AvailableItems { get; private set; }

        public AsignacionItemViewModel(string nombreRecurso, IControlBotones controlBotones)
        {
            Title = nombreRecurso;
            _controlBotones = controlBotones;
            Items = new ObservableCollection<TeclaAction>();
            AvailableItems = new ObservableCollection<TeclaAction>();
            RefrescarTeclasAsignadas();
        }

        /// <summary>
        /// tecla is the 1-based number shown. For 0, tecla - 1 would make Convert.ToUInt16 throw
        /// OverflowException, so the check reports an ArgumentException instead. Example: key 3
        /// unbinds index 2.
        /// </summary>
        private void Eliminar(ushort tecla)
        {
            if (tecla == 0)
                throw new ArgumentException("El valor tiene que ser mayor a cero");

            _controlBotones.Desvincular(Convert.ToUInt16(tecla - 1));
        }

        private void Asignar(ushort tecla)
        {
            if (tecla == 0)
                throw new ArgumentException("El valor tiene que ser mayor a cero");

            _controlBotones.Vincular(Convert.ToUInt16(tecla - 1), MedioAsignado.Canal, this.Title);
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            // Captured here so ControlBotones_AsignacionesChanged can marshal its refresh to the
            // thread that showed the view, which means this method must run before any change
            // event arrives.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _controlBotones.AsignacionesChanged += ControlBotones_AsignacionesChanged;
        }

        private void RefrescarTeclasDeColeccion(System.Collections.Generic.IList<TeclaAction> lista, Func<IBotonAsignado, bool> asignableFunc, Action<ushort> accion)
        {
            // The query is deferred and runs during the foreach below, after Clear, reading the
            // assignments at that moment. Numbers are sorted ascending and shifted to 1-based, so
            // index 0 becomes 1.
            var numerosAsignados = from asignacion in _controlBotones.Asignaciones
                                   where asignableFunc(asignacion)
                                   orderby asignacion.Numero
                                   select (ushort)(asignacion.Numero + 1);

            lista.Clear();
            foreach (var numero in numerosAsignados)
                lista.Add(new TeclaAction(numero, accion));
        }

        private void RefrescarTeclasAsignadas()
        {
            // The ordinal comparison splits the assignments into two disjoint lists. Names equal
            // to Title exactly, case included, go to Items with an unbind action, and all others
            // go to AvailableItems with a bind action.
            RefrescarTeclasDeColeccion(Items, a => String.Compare(a.Nombre, Title, StringComparison.Ordinal) == 0, Eliminar);
            RefrescarTeclasDeColeccion(AvailableItems, a => String.Compare(a.Nombre, Title, StringComparison.Ordinal) != 0, Asignar);
        }

        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();

            _controlBotones.AsignacionesChanged -= ControlBotones_AsignacionesChanged;
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the thread raising the event waits until both lists
        /// are rebuilt.
        /// </summary>
        void ControlBotones_AsignacionesChanged(object sender, EventArgs e)
        {
            // The dispatcher captured when the view appeared is the UI thread's, so the refresh
            // runs on that thread.
            _dispatcher.Invoke((Action)(() => RefrescarTeclasAsignadas()));
        }
    }

    public class AsignacionTeclasViewModel : BaseViewModel
    {
        public System.Collections.Generic.IList<AsignacionItemViewModel> Asignaciones { get; } = new System.Collections.Generic.List<AsignacionItemViewModel>();
        IControlBotones _controlBotones;
        ILectorArchivos _lector;

        public AsignacionTeclasViewModel(string nombreSistema, ILectorArchivos lectorArchivos, IControlBotones controlBotones)
        {
            if (controlBotones == null)
                throw new ArgumentNullException("controlBotones", "Se necesita el componente para asignar las teclas");

            if (lectorArchivos == null)
                throw new ArgumentNullException("lectorArchivos", "Se necesita el componente para leer los archivos y carpetas");

            _lector = lectorArchivos;
            _controlBotones = controlBotones;
            Title = StringManager.GetString("asignacionteclas_title_x", nombreSistema);
            foreach (var directorio in lectorArchivos.DirectoriosMusicaFondo)
                Asignaciones.Add(new AsignacionItemViewModel(directorio, _controlBotones));
        }

        /// <summary>
        /// Closes with an error only when the disconnected system is the one the file reader
        /// belongs to; other disconnections are ignored.
        /// </summary>
        private void AsignacionTeclasViewModel_SistemaDesconectado(object sender, MireTro.SistemaZsmEventArgs e)
        {
            if (_lector.IdSistema == e.SistemaZsm.ID)
                Close(CloseRequest.Error);
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            foreach (var asignacion in Asignaciones)
                asignacion.ViewIsAppearing();

            ServiceLocator.Resolve<MireTro.IDesconexionEventSource>().SistemaDesconectado += AsignacionTeclasViewModel_SistemaDesconectado;
        }

        public override void ViewIsDisappearing()
        {
            foreach (var asignacion in Asignaciones)
                asignacion.ViewIsDisappearing();

            ServiceLocator.Resolve<MireTro.IDesconexionEventSource>().SistemaDesconectado -= AsignacionTeclasViewModel_SistemaDesconectado;

            base.ViewIsDisappearing();
        }
    }
}
