/*
 * Shows one transfer as a row with name labels, a progress bar, a type icon, a finished or error
 * picture, and start, pause, stop and retry buttons. Assigning Transferencia moves the
 * EstadoChanged and ProgresoChanged subscriptions from the old transfer to the new one and redraws
 * everything. After that, each event redraws only its own part, state or progress. Button clicks
 * are not acted on here: they are re-raised as the four public events, leaving the host to act on
 * the transfer. Disposing the control unsubscribes it from the current transfer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MireTro;
using EvlaRex.Components.Localization;

namespace EvlaRex.Components.UI
{
    public partial class TransferenciasPanelItem : UserControl
    {
        #region Eventos

        /// <summary>
        /// Each event is raised by its matching button click with this item as sender, so a handler
        /// shared by many rows can tell which row was clicked. Nothing is raised when there are no
        /// subscribers.
        /// </summary>
        public event EventHandler PararClicked;
        public event EventHandler PausarClicked;
        public event EventHandler IniciarClicked;
        public event EventHandler ReintentarClicked;

        #endregion

        #region Variables

        /// <summary>
        /// This holds the designer's bar colour, captured in the constructor so that
        /// RefrescarEstado can restore it after an error has turned the bar red.
        /// </summary>
        private Color _foreColorProgressbar;
        private readonly StringResourceManager _resourceManager = new StringResourceManager();
        private ITransferencia _transferencia;

        #endregion

        #region Constructores

        public TransferenciasPanelItem()
        {
            InitializeComponent();

            _foreColorProgressbar = _progressBar.ForeColor;

            // Unsubscribing on dispose stops the transfer's events from calling into a disposed
            // control, and stops the transfer's delegates from keeping this control referenced.
            Disposed += (s, e) => DesconectarEventos(Transferencia);
        }

        #endregion

        #region Propiedades

        public ITransferencia Transferencia
        {
            get { return _transferencia; }
            set
            {
                // Assigning the same transfer again returns early, so it is never subscribed twice
                // and nothing is redrawn.
                if (_transferencia == value)
                {
                    return;
                }
                // Old handlers are removed before new ones are added. Both helpers ignore null, so
                // assigning null only detaches the control and leaves the display as it was.
                DesconectarEventos(_transferencia);
                ConectarEventos(value);
                _transferencia = value;

                OnTransferenciaCambio();
            }
        }

        public String NombreSistema
        {
            get { return _lbNombreSistema.Text; }
            set { _lbNombreSistema.Text = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// The state chooses the visible buttons: Error shows retry only, Iniciada stop only,
        /// Pausada start and stop, and Pendiente pause and stop. Any other state hides all four and
        /// shows the ok picture. Transferencia must not be null here.
        /// </summary>
        public void RefrescarEstado()
        {
            var limpiar = false;
            Image image = null;
            switch (Transferencia.Estado)
            {
                    case (EstadoTransferencia.Error):

                    _btIniciar.Visible = false;
                    _btParar.Visible = false;
                    _btPausar.Visible = false;
                    _btReintentar.Visible = true;
                    limpiar = true;
                    image = Properties.Resources.gThumbError;
                    break;

                    case (EstadoTransferencia.Iniciada):

                    _btIniciar.Visible = false;
                    _btParar.Visible = true;
                    _btPausar.Visible = false;
                    _btReintentar.Visible = false;
                    break;

                    case (EstadoTransferencia.Pausada):

                    _btIniciar.Visible = true;
                    _btParar.Visible = true;
                    _btPausar.Visible = false;
                    _btReintentar.Visible = false;
                    break;

                    case (EstadoTransferencia.Pendiente):

                    _btIniciar.Visible = false;
                    _btParar.Visible = true;
                    _btPausar.Visible = true;
                    _btReintentar.Visible = false;
                    break;
                default:

                    _btIniciar.Visible = false;
                    _btParar.Visible = false;
                    _btPausar.Visible = false;
                    _btReintentar.Visible = false;
                    image = Properties.Resources.gThumbOk;
                    break;
            }

            // An error turns the bar red.
            _progressBar.ForeColor = Transferencia.Estado == EstadoTransferencia.Error ? Color.Red : _foreColorProgressbar;

            // Only the Error case sets limpiar, so only an error resets the bar to zero.
            if (limpiar)
            {
                _progressBar.Value = 0;
            }

            // The Iniciada, Pausada and Pendiente cases leave image null, which hides the finished
            // picture.
            if (image == null)
            {
                _picEstadoTerminado.Visible = false;
                return;
            }

            _picEstadoTerminado.Image = image;
            _picEstadoTerminado.Visible = true;

        }

        /// <summary>
        /// This switches back to Continuous because a retry click leaves the bar in Marquee.
        /// Progreso must fall within the bar's range, 0 to 100 as designed, or the Value setter
        /// throws.
        /// </summary>
        public void RefrescarProgreso()
        {
            _progressBar.Style = ProgressBarStyle.Continuous;
            _progressBar.Value = Transferencia.Progreso;
        }

        /// <summary>
        /// Redraws state and progress, then sets the name and icon from the first interface
        /// matched, in the order IEnvioArchivo, IDescargaArchivo, ICopiaArchivo, IEnvioLote,
        /// IDescargaLote. A transfer that matches none keeps its previous name and icon.
        /// </summary>
        public void Refrescar()
        {
            RefrescarEstado();
            RefrescarProgreso();

            if (Transferencia is IEnvioArchivo)
            {
                _lbNombreTransferencia.Text = (Transferencia as IEnvioArchivo).FileName;
                _awesomeIcon.IconType = IconType.Upload;
                return;
            }

            if (Transferencia is IDescargaArchivo)
            {
                _lbNombreTransferencia.Text = (Transferencia as IDescargaArchivo).NombreArchivo;
                _awesomeIcon.IconType = IconType.Download;
                return;
            }

            if (Transferencia is ICopiaArchivo)
            {
                _lbNombreTransferencia.Text = (Transferencia as ICopiaArchivo).NombreArchivo;
                _awesomeIcon.IconType = IconType.Copy;
                return;
            }

            // A batch has no single file name, so a localized text is shown instead.
            if (Transferencia is IEnvioLote)
            {
                _lbNombreTransferencia.Text = _resourceManager.GetString("transferenciapanelitem_enviolote");
                _awesomeIcon.IconType = IconType.CaretSquareOUp;
                return;
            }

            if (Transferencia is IDescargaLote)
            {
                _lbNombreTransferencia.Text = _resourceManager.GetString("transferenciapanelitem_descargalote");
                _awesomeIcon.IconType = IconType.CaretSquareODown;
            }
        }

        private void OnTransferenciaCambio()
        {
            // Without a transfer there is nothing to show.
            if (Transferencia != null) Refrescar();
        }

        private void DesconectarEventos(ITransferencia transferencia)
        {
            if (transferencia == null)
            {
                return;
            }

            transferencia.EstadoChanged -= Transferencia_EstadoChanged;
            transferencia.ProgresoChanged -= Transferencia_ProgresoChanged;
        }

        private void ConectarEventos(ITransferencia transferencia)
        {
            if (transferencia == null)
            {
                return;
            }

            transferencia.EstadoChanged += Transferencia_EstadoChanged;
            transferencia.ProgresoChanged += Transferencia_ProgresoChanged;
        }

        #endregion

        #region Eventos de Control

        /// <summary>
        /// Redraws buttons, colour and picture but not the name or icon, which change only when a
        /// new transfer is assigned.
        /// </summary>
        private void Transferencia_EstadoChanged(object sender, EventArgs e)
        {
            RefrescarEstado();
        }

        private void Transferencia_ProgresoChanged(object sender, EventArgs e)
        {
            RefrescarProgreso();
        }

        private void _btReintentar_Click(object sender, EventArgs e)
        {
            if (ReintentarClicked != null)
            {
                ReintentarClicked(this, e);
            }

            // The bar animates until the next RefrescarProgreso call sets it back to Continuous.
            _progressBar.Style = ProgressBarStyle.Marquee;
        }

        private void _btParar_Click(object sender, EventArgs e)
        {
            if (PararClicked != null)
            {
                PararClicked(this, e);
            }
        }

        private void _btPausar_Click(object sender, EventArgs e)
        {
            if (PausarClicked != null)
            {
                PausarClicked(this, e);
            }
        }

        private void _btIniciar_Click(object sender, EventArgs e)
        {
            if (IniciarClicked != null)
            {
                IniciarClicked(this, e);
            }
        }

        #endregion
    }
}
