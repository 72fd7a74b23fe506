using System;
using System.Linq.Expressions;
using System.Windows.Input;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Representa a un comando muy básico.
    /// </summary>
    public class RelayCommand : ICommand
    {
        readonly Action _execute;
        readonly Func<bool> _canExecute;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="execute">Función a ejecutar.</param>
        /// <param name="canExecute">Opcional. Suminstra un estado de si la función puede ser ejecutada o no.</param>
        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            // Without canExecute, the command is always executable.
            _canExecute = canExecute ?? (() => true);
        }

        /// <summary>
        /// Crear un comando deshabilitado, para poner en lo botones hasta que estén habilitados.
        /// Ejemplo para un botón que se llama DisabledButton en xaml:
        /// <code>DisabledButton.Command = RelayCommand.CreateDisabled();</code>
        /// </summary>
        /// <returns>A <see cref="RelayCommand"/> que nunca puede ser ejecutado.</returns>
        public static RelayCommand CreateDisabled() => new RelayCommand(null, () => false);

        #region ICommand Members

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute();

        #region Native CanExecute Changed event

        /// <summary>
        /// This is not tied to CommandManager; callers must call RaiseCanExecuteChanged to refresh
        /// bound controls.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        public void Execute(object parameter) => _execute();

        #endregion

        #region Public Methods

        /// <summary>
        /// Método para actualizar el estado de si la ejecución se puede realizar o no.
        /// Actualiza el estado del CanExecute.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
