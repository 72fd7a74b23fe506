using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Base de los view models: avisos de cambio de propiedad, validación por reglas registradas con
    /// AddError, visibilidad de la vista y petición de cierre a la vista que lo muestra.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private class ReglaError
        {
            public string Propiedad;
            public string Mensaje;
            public Func<bool> HayError;
        }

        private readonly List<ReglaError> _reglas = new List<ReglaError>();
        private string _title;
        private bool _isVisible;

        public static StringResourceManager StringManager { get; } = new StringResourceManager();

        protected IMessageMediator Messager => ServiceLocator.Resolve<IMessageMediator>();

        protected IUserDialogsService UserDialogs => ServiceLocator.Resolve<IUserDialogsService>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler IsVisibleChanged;

        public event EventHandler<CloseRequestedEventArgs> CloseRequested;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// True entre ViewIsAppearing y ViewIsDisappearing.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            private set
            {
                if (SetProperty(ref _isVisible, value))
                    IsVisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual void ViewIsAppearing()
        {
            IsVisible = true;
        }

        public virtual void ViewIsDisappearing()
        {
            IsVisible = false;
        }

        protected virtual void OnClosing()
        {
        }

        /// <summary>
        /// Deja terminar al view model y pide a su vista que se cierre con el resultado indicado.
        /// </summary>
        protected void Close(CloseRequest request)
        {
            OnClosing();
            CloseRequested?.Invoke(this, new CloseRequestedEventArgs(request));
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Como SetProperty, y además llama a onChanged en cada asignación, cambie o no el valor: la
        /// carga de un acceso copia así sus nombres de zona aunque su tipo sea el que ya había.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, string propertyName, Action onChanged)
        {
            bool cambiado = SetProperty(ref storage, value, propertyName);
            onChanged?.Invoke();
            return cambiado;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Registra una regla: la propiedad muestra el mensaje mientras hayError devuelva true.
        /// </summary>
        protected void AddError(string propertyName, string message, Func<bool> hayError)
        {
            _reglas.Add(new ReglaError { Propiedad = propertyName, Mensaje = message, HayError = hayError });
        }

        /// <summary>
        /// True si no se cumple ninguna regla de error; avisa a las vistas para que repinten los errores.
        /// </summary>
        protected bool ValidateErrors()
        {
            foreach (var propiedad in _reglas.Select(r => r.Propiedad).Distinct())
                RaisePropertyChanged(propiedad);

            return !_reglas.Any(r => r.HayError());
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _reglas.FirstOrDefault(r => r.Propiedad == columnName && r.HayError())?.Mensaje; }
        }

        string IDataErrorInfo.Error
        {
            get { return string.Join(Environment.NewLine, _reglas.Where(r => r.HayError()).Select(r => r.Mensaje)); }
        }
    }
}
