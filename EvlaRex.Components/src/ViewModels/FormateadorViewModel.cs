/*
 * Runs one format of a device through an IFormateadorZsm and shows its progress as a description
 * plus two flags. Either command subscribes to the formatter's completion, failure and restart
 * events, marks the run as in progress and starts factory or user formatting. Completion sets
 * Reiniciando so both commands stay disabled until the device restarts. Failure clears both flags
 * so the commands can run again, and the restart event detaches all three handlers, as does
 * ViewIsDisappearing.
 */
using MireTro;
using System;

namespace EvlaRex.Components.ViewModels
{
    public class FormateadorViewModel : BaseViewModel
    {
        private readonly IFormateadorZsm _formateador;
        private bool _formateandoAhora;
        private bool _reiniciando;
        public string Nombre { get; private set; }
        private string _descripcion;
        public string Descripcion
        {
            get { return _descripcion; }
            private set
            {
                SetProperty(ref _descripcion, value);
            }
        }

        public bool FormateandoAhora
        {
            get { return _formateandoAhora; }
            private set
            {
                // Because of SetProperty's result, the extra notifications fire only on a real
                // change. NoFormateandoAhora is computed, so it needs its own notification.
                if (!SetProperty(ref _formateandoAhora, value))
                    return;

                RaisePropertyChanged("NoFormateandoAhora");
                // Both commands share the same CanExecute, so both are told to re-query.
                FormatearModoFabricaCommand.RaiseCanExecuteChanged();
                FormatearModoUsuarioCommand.RaiseCanExecuteChanged();
            }
        }

        public bool NoFormateandoAhora { get { return !FormateandoAhora; } }

        public bool Reiniciando
        {
            get { return _reiniciando; }
            private set
            {
                if (!SetProperty(ref _reiniciando, value))
                    return;

                FormatearModoFabricaCommand.RaiseCanExecuteChanged();
                FormatearModoUsuarioCommand.RaiseCanExecuteChanged();
            }
        }

        public override void ViewIsDisappearing()
        {
            DesconectarEventos();
        }

        public FormateadorViewModel(string nombre, IFormateadorZsm formateador)
        {
            _formateador = formateador;
            Nombre = nombre;

            Descripcion = "Pulsa formatear para iniciar";
            // Both commands share one gate. Example: after completion FormateandoAhora is false
            // but Reiniciando is true, so !false && !true is false and neither command can run.
            FormatearModoFabricaCommand = new RelayCommand(
                () => IniciarFormateo(true),
                () => !FormateandoAhora && !Reiniciando);
            FormatearModoUsuarioCommand = new RelayCommand(
                () => IniciarFormateo(false),
                () => !FormateandoAhora && !Reiniciando);
        }

        private void IniciarFormateo(bool modoFabrica)
        {
            // The handlers are attached before the format call so events raised during the call
            // are received; the same handlers serve both modes.
            _formateador.FormateoCompletado += _formateador_ModoFabricaCompletado;
            _formateador.FormateoFallo += _formateador_ModoFabricaFallo;
            _formateador.Reiniciando += _formateador_Reiniciando;
            // Set before starting so both commands are disabled while the run is in progress.
            FormateandoAhora = true;

            if (modoFabrica)
            {
                _formateador.FormatearModoFabrica();
                Descripcion = "Formateando de fabrica...";
            }
            else
            {
                _formateador.FormatearModoUsuario();
                Descripcion = "Limpiando datos de usuario...";
            }
        }

        void _formateador_Reiniciando(object sender, EventArgs e)
        {
            DesconectarEventos();
            // If FormateandoAhora is still true, the restart came before completion or failure.
            // Otherwise the run had already ended and only the text changes.
            if (FormateandoAhora)
            {
                Reiniciando = true;
                FormateandoAhora = false;
                Descripcion = "Desconectado para reiniciar";
            }
            else
                Descripcion = "Desconectado";
        }

        private void DesconectarEventos()
        {
            _formateador.FormateoCompletado -= _formateador_ModoFabricaCompletado;
            _formateador.FormateoFallo -= _formateador_ModoFabricaFallo;
            _formateador.Reiniciando -= _formateador_Reiniciando;
        }

        void _formateador_ModoFabricaFallo(object sender, EventArgs e)
        {
            Reiniciando = false;
            FormateandoAhora = false;
            Descripcion = "Fallo el formateo de fabrica";
        }

        void _formateador_ModoFabricaCompletado(object sender, EventArgs e)
        {
            // Reiniciando stays true, and the handlers stay attached, until the formatter's
            // restart event arrives.
            Reiniciando = true;
            FormateandoAhora = false;
            Descripcion = "Completado. Reiniciando ZSM.";
        }

        public RelayCommand FormatearModoFabricaCommand { get; private set; }

        public RelayCommand FormatearModoUsuarioCommand { get; private set; }
    }
}
