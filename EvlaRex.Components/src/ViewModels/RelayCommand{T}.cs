using System;
using System.Windows.Input;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Representa a un comando muy básico.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> _execute;
        readonly Func<T, bool> _canExecute;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="execute">Función a ejecutar.</param>
        /// <param name="canExecute">Opcional. Suminstra un estado de si la función puede ser ejecutada o no.</param>
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            // A null canExecute accepts every parameter.
            _canExecute = canExecute ?? (_ => true);
        }

        /// <summary>
        /// Crear un comando deshabilitado, para poner en lo botones hasta que estén habilitados.        
        /// Ejemplo para un botón que se llama DisabledButton en xaml:
        /// <code>DisabledButton.Command = RelayCommand&lt;T&gt;.CreateDisabled();</code>
        /// </summary>
        /// <returns>A <see cref="RelayCommand{T}"/> que nunca puede ser ejecutado.</returns>
        public static RelayCommand<T> CreateDisabled() => new RelayCommand<T>(null, _ => false);

        #region ICommand Members

        /// <inheritdoc />
        public bool CanExecute(object parameter) => _canExecute((T)parameter);

        #region Native CanExecute Changed event

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        #endregion

        /// <inheritdoc />
        public void Execute(object parameter) => _execute((T)parameter);

        #endregion

        #region Public Methods

        /// <summary>
        /// Método para actualizar el estado de si la ejecución se puede realizar o no.
        /// Actualiza el estado del CanExecute.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Bound controls query CanExecute again when this is raised.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
