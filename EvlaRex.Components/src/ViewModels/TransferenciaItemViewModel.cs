/*
 * Wraps one ITransferencia as a list row. A Transferencia model built from it supplies the state
 * flags, while the stop, resume and pause actions call straight into the wrapped transfer. While
 * the view is visible, the row listens to the transfer's EstadoChanged, refreshes every action's
 * can-execute state and re-raises the change as its own EstadoChanged. The list view model uses
 * that event to update its commands. The description comes from testing the transfer's interfaces
 * in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvlaRex.Components.Models;
using MireTro;

namespace EvlaRex.Components.ViewModels
{
    public class TransferenciaItemViewModel : BaseViewModel
    {
        /// <summary>
        /// The raw transfer receives the commands and supplies the description; the Transferencia
        /// property wraps it for the state flags.
        /// </summary>
        private readonly ITransferencia _transferencia;

        public event EventHandler EstadoChanged;
        private ActionViewModel _accionParar;
        private ActionViewModel _accionReanudar;
        private ActionViewModel _accionPausar;
        public string Descripcion { get { return GetDescripcionTransferencia();} }

        public Transferencia Transferencia { get; private set; }

        public List<ActionViewModel> Acciones { get; } = new List<ActionViewModel>();

        public TransferenciaItemViewModel(ITransferencia transferencia)
        {
            _transferencia = transferencia;
            Transferencia = new Transferencia(transferencia);

            InicializarAcciones(); 
        }

        private void InicializarAcciones()
        {
            _accionParar = new ActionViewModel("Parar")
            {
                Icon = "fa-close",
                Command = new RelayCommand(() => _transferencia.Cancelar(), () => Transferencia.EsCancelable)
            };
            _accionReanudar = new ActionViewModel("Reanudar")
            {
                Icon = "fa-repeat",
                Command = new RelayCommand(() => _transferencia.Reanudar(), () => Transferencia.EsReanudable)
            };
            _accionPausar = new ActionViewModel("Pausar")
            {
                Icon = "fa-pause",
                Command = new RelayCommand(() => _transferencia.Pausar(), () => Transferencia.EsPausable)
            };

            // Acciones holds the actions in the order pause, stop, resume.
            Acciones.AddRange(new[] {_accionPausar, _accionParar, _accionReanudar});
        }

        #region Eventos

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            _transferencia.EstadoChanged += _transferencia_EstadoChanged;
        }

        public override void ViewIsDisappearing()
        {
            // Unsubscribes before the base call, mirroring the order in ViewIsAppearing.
            _transferencia.EstadoChanged -= _transferencia_EstadoChanged;
            base.ViewIsDisappearing();
        }

        private void _transferencia_EstadoChanged(object sender, System.EventArgs e)
        {
            foreach (var accion in Acciones)
                accion.Command.RaiseCanExecuteChanged();
            // Raised after the actions are refreshed, so listeners see up-to-date can-execute
            // states.
            EstadoChanged?.Invoke(this, EventArgs.Empty);
        }

        private string GetDescripcionTransferencia()
        {
            // The first matching interface wins; a transfer implementing both IDescargaArchivo and
            // IEnvioLote shows its file name. A transfer with none of them falls back to ToString.
            if (_transferencia is IDescargaArchivo)
                return ((IDescargaArchivo)_transferencia).NombreArchivo;
            if (_transferencia is IEnvioArchivo)
                return ((IEnvioArchivo)_transferencia).FileName;
            if (_transferencia is ICopiaArchivo)
                return ((ICopiaArchivo)_transferencia).NombreArchivo;
            if (_transferencia is IEnvioLote)
                return StringManager.GetString("envio_lote");
            if (_transferencia is IDescargaLote)
                return StringManager.GetString("descarga_lote");
            return _transferencia.ToString();
        }

        #endregion

        /// <summary>
        /// Carries the same guard as the resume action; the list's resume-all calls this and does
        /// nothing for rows that are not resumable.
        /// </summary>
        public void Reanudar()
        {
            if (!Transferencia.EsReanudable)
                return;
            _transferencia.Reanudar();
        }
    }
}
