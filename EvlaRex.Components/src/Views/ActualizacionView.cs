/*
 * Builds a dialog listing each connected system in the repository that is not already updating, as
 * ActualizacionItem rows bound to the grid. A firmware file reaches a row either from the row's
 * "..." button or through CargarPeticion. Requests that arrive before Load are queued and replayed
 * once the list exists. Each chosen file goes through ValidarArchivoFirmware, which reads its
 * version and checks it against the system's current version. The Actualizar button stays enabled
 * only while some item is both Actualizable and Seleccionado. Clicking it hands each such item to
 * the update loader and closes the dialog with OK.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MireTro;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Misc;
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Updates;
using EvlaRex.Components.Services;
using EvlaRex.Components.Views.Actualizacion;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using Label = System.Windows.Controls.Label;

#endregion

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Vista para administrar las actualizaciones de firmware de los sistemas.
    /// Permite seleccionar y actualizar los módulos disponibles.
    /// </summary>
    /// <remarks>
    /// Muestra los sistemas conectados que no se están actualizando y permite al usuario cargar
    /// un archivo de firmware para cada uno. Al aceptar, se lanza la actualización de cada
    /// sistema seleccionado.
    /// </remarks>
    public partial class ActualizacionView : DialogBase
    {
        private INameProvider _nameProvider;
        private ISistemasZsmRepository _repositorioSistemas;
        private IUpdateLoader _updateLoader;
        private IUpdatesChecker _updatesChecker;

        /// <summary>
        /// Grid DataSource: adding or removing items here adds or removes grid rows, and the
        /// designer columns read item properties through their DataPropertyName.
        /// </summary>
        private BindingList<ActualizacionItem>
            m_listaItems = new BindingList<ActualizacionItem>();

        /// <summary>
        /// Stays false until Load runs. Until then m_listaItems is empty, so CargarPeticion queues
        /// requests instead of looking up items.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Replayed in ActualizacionFrm_Load after the list is built.
        /// </summary>
        private List<UpdateRequest> _pendingRequest = new List<UpdateRequest>();

        /// <summary>
        /// Constructor para la vista de actualización.
        /// </summary>
        /// <param name="repositorio">Repositorio con los sistemas disponibles.</param>
        /// <param name="nameProvider">Proveedor de nombres para los sistemas.</param>
        /// <param name="updateLoader">Cargador de actualizaciones.</param>
        public ActualizacionView(ISistemasZsmRepository repositorio, INameProvider nameProvider,
            IUpdateLoader updateLoader)
        {
            // Must run first, because CargarIdioma and the grid setup below use the controls it
            // creates.
            InitializeComponent();
            _repositorioSistemas = repositorio;
            _nameProvider = nameProvider;
            _updateLoader = updateLoader;
            CargarIdioma();
            FormClosing += ActualizacionFrm_FormClosing;
            Load += ActualizacionFrm_Load;

            _updatesChecker = ServiceLocator.Resolve<IUpdatesChecker>();

            _colType.CellTemplate = new TipoDispositivoTexBoxCell();

            _dgvSistemas.AllowUserToAddRows = false;
            // Making the selection colours equal to the normal colours hides the full-row
            // selection highlight.
            _dgvSistemas.DefaultCellStyle.SelectionBackColor = _dgvSistemas.DefaultCellStyle.BackColor;
            _dgvSistemas.DefaultCellStyle.SelectionForeColor = _dgvSistemas.DefaultCellStyle.ForeColor;
            // Must be false before DataSource is assigned; otherwise binding would add a column
            // for every public property of ActualizacionItem alongside the designer columns.
            _dgvSistemas.AutoGenerateColumns = false;
            _dgvSistemas.DataSource = m_listaItems;
        }

        /// <summary>
        /// An ID with no matching item is ignored. SingleOrDefault throws if two items share the
        /// ID.
        /// </summary>
        public void CargarPeticion(UpdateRequest request)
        {
            if (!_loaded)
            {
                _pendingRequest.Add(request);
                return;
            }

            var item = m_listaItems.SingleOrDefault(it => it.ID == request.ID);
            if (item == null) return;
            item.CargarArchivoFirmware(request.Firmwarepath);
        }

        private void _dgvSistemas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;
            // A click on the column header has RowIndex -1.
            if (rowIndex < 0) return;

            var item = (_dgvSistemas.Rows[rowIndex].DataBoundItem as ActualizacionItem);

            // Only a click in the button column opens file selection; clicks in other columns do
            // nothing here.
            if (e.ColumnIndex == _colLoadFirmwareButton.Index)
            {
                item.SeleccionarArchivoFirmware();
            }
        }

        private void _dgvSistemas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox edit reaches the bound item only when the edit is committed. Calling
            // EndEdit on a dirty checkbox pushes Seleccionado at once, so SeleccionadoChanged
            // fires and the button refreshes. This handler is also wired to double-click, so fast
            // toggles are committed too.
            if (_dgvSistemas.CurrentCell.GetType() != typeof(DataGridViewCheckBoxCell)) return;

            if (!_dgvSistemas.CurrentCell.IsInEditMode) return;

            if (_dgvSistemas.IsCurrentCellDirty == false) return;

            _dgvSistemas.EndEdit();
        }

        /// <summary>
        /// The column's Text is shown only when UseColumnTextForButtonValue is set. Instead, the
        /// "..." caption is written into the new row's button cell.
        /// </summary>
        private void _dgvSistemas_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            (_dgvSistemas.Rows[e.RowIndex].Cells[_colLoadFirmwareButton.Index] as DataGridViewButtonCell).Value =
                "...";
        }

        /// <summary>
        /// Any state change of a listed system drops its row. Item handlers are detached and the
        /// item disposed before removal, and the system's handler is detached last.
        /// </summary>
        private void _repositorioSistemas_CambioEstado(object sender, EventArgs e)
        {
            Wzsm1040 sistema = (Wzsm1040) sender;
            ActualizacionItem item = ActualizacionItemPorIdSistema(sistema.ID);
            if (item == null) return; //No existe en la lista de actualizaciones..

            BorrandoActualizacionItem(item);

            m_listaItems.Remove(item);

            DesengancharEventosSistema(sistema); //Lo quitamos de la lista y nos desenganchamos del sistema.
        }

        /// <summary>
        /// Detaches from every system in the repository, not only the listed ones, then releases
        /// the items still shown.
        /// </summary>
        private void ActualizacionFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Nos desenganchamos de los eventos de sistema por si no se libera la página.
            foreach (Wzsm1040 sistema in _repositorioSistemas)
                DesengancharEventosSistema(sistema);
            foreach (ActualizacionItem item in m_listaItems)
                BorrandoActualizacionItem(item);
        }

        private void ActualizacionFrm_Load(object sender, EventArgs e)
        {
            // The list is built before the queued requests are replayed so their IDs can match
            // items. The button is refreshed once items exist.
            _loaded = true;
            CargarListaSistemas();
            RefrescarBotonActualizar();

            foreach (var request in _pendingRequest)
            {
                var item = m_listaItems.SingleOrDefault(it => it.ID == request.ID);
                if (item == null) continue;
                item.CargarArchivoFirmware(request.Firmwarepath);
            }
        }

        private ActualizacionItem ActualizacionItemPorIdSistema(int idSistema)
        {
            return m_listaItems.FirstOrDefault(item => item.ID == idSistema);
        }

        /// <summary>
        /// Both item events point to the same handler, so both subscriptions are removed.
        /// </summary>
        private void BorrandoActualizacionItem(ActualizacionItem item)
        {
            item.Dispose();
            item.ActualizableChanged -= Item_ActualizableChanged;
            item.SeleccionadoChanged -= Item_ActualizableChanged;
        }

        private void CargarIdioma()
        {
            this.Text = GetString("ACTUALIZACION_TITLE");
            m_btCancelar.Text = GetString("ACTUALIZACION_BTN_CANCELAR");
            m_btActualizar.Text = GetString("ACTUALIZACION_BTN_ACTUALIZAR");
            _colName.HeaderText = GetString("ACTUALIZACION_COL_SISTEMA");
            _colCurrentVersion.HeaderText = GetString("ACTUALIZACION_COL_VER_ACTUAL");
            _colNextVersion.HeaderText = GetString("ACTUALIZACION_COL_VER_NUEVA");
        }

        private void CargarListaSistemas()
        {
            // Only systems that are connected and not already updating get a row. ValidarCRC is
            // hooked here, after the item is created.
            foreach (Wzsm1040 sistema in from Wzsm1040 sistema in _repositorioSistemas
                where !sistema.Actualizando
                where sistema.Estado == EstadoConexion.Conectado
                select sistema)
            {
                ActualizacionItem acItem = CreateActualizacionItem(sistema);
                acItem.ValidarCRC += ValidarArchivoFirmware;
                m_listaItems.Add(acItem);
                EngancharEventosSistema(sistema);
            }
        }

        private ActualizacionItem CreateActualizacionItem(Wzsm1040 sistema)
        {
            var item = new ActualizacionItem(sistema);
            item.DirectorioInicial = FirmwareHelper.GetFirmwareFolderByType(sistema.Tipo);
            item.ActualizableChanged += Item_ActualizableChanged;
            item.SeleccionadoChanged += Item_ActualizableChanged;
            return item;
        }

        private void DesengancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.CambioEstado -= _repositorioSistemas_CambioEstado;
        }

        private void EngancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.CambioEstado += _repositorioSistemas_CambioEstado;
        }

        private void Item_ActualizableChanged(object sender, EventArgs e)
        {
            RefrescarBotonActualizar(); //Algún item ha cambiado el estado de actualizar.
        }

        private void m_btActualizar_Click(object sender, EventArgs e)
        {
            // The query is lazy: it is evaluated once by Any and again by the foreach. IDs the
            // repository no longer knows are skipped without notice.
            var listaAActualizar = m_listaItems.Where(item => item.Actualizable && item.Seleccionado);
            if (!listaAActualizar.Any())
            {
                MessageBox.Show(GetString("ACTUALIZACION_INFO_NOSISTEMAS"),
                    GetString("ACTUALIZACION_INFO_TITULO"), MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            foreach (var item in listaAActualizar)
            {
                Wzsm1040 sistema = _repositorioSistemas.SistemaPorID(item.ID);
                if (sistema != null)
                {
                    _updateLoader.ActualizarSistema(sistema.ID, item.ArchivoActualizacion);
                }
            }

            // Reached only after every selected item has been handed to the loader.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_btCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void RefrescarBotonActualizar()
        {
            // An empty list, or items that are selected but not updatable, leaves the button
            // disabled.
            m_btActualizar.Enabled = m_listaItems.Any(item => item.Actualizable && item.Seleccionado);
        }

        /// <summary>
        /// Handles the item's validation request; setting e.Cancel rejects the file. A file the
        /// loader cannot parse (FileFormatException) is rejected with an error box. Other
        /// exceptions from VersionArchivo are not caught here.
        /// </summary>
        private void ValidarArchivoFirmware(object sender, CancelEventArgs e)
        {
            ActualizacionItem item = (ActualizacionItem) sender;
            Wzsm1040 sistema = _repositorioSistemas.SistemaPorID(item.ID);
            bool ok = true;
            // Never reaches Check with this value, because a failed read returns early.
            Version nextVersion = new Version(0, 0);
            try
            {
                nextVersion = _updateLoader.VersionArchivo(sistema.ID, item.ArchivoActualizacion);
            }
            catch (System.IO.FileFormatException)
            {
                ok = false;
            }

            if (!ok)
            {
                e.Cancel = true;

                System.Windows.Forms.MessageBox.Show(GetString("ACTUALIZACION_ERROR_ARCHIVO"),
                    GetString("ACTUALIZACION_ERROR_TITULO"), System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            //El archivo contiene un firmware compatible con el sistema.

            var lang = Thread.CurrentThread.CurrentUICulture;

            var ud = ServiceLocator.Resolve<IUserDialogsService>();

            string dialogName;
            var check = _updatesChecker.Check(nextVersion, sistema.Version);
            // Error rejects the file. Warning and any other result accept it, and the result picks
            // which info dialog to show.
            switch (check.Result)
            {
                case UpdateCheckResult.Error:
                    e.Cancel = true;
                    dialogName = "error";
                    break;
                case UpdateCheckResult.Warning:
                    e.Cancel = false;
                    dialogName = "warning";
                    break;
                default:
                    e.Cancel = false;
                    dialogName = "info";
                    break;
            }

            var text = check.GetText(lang);
            // A message is shown only when the check has text for the current UI culture;
            // otherwise the result is applied silently.
            if (!string.IsNullOrEmpty(text))
            {
                using (var dlg = ud.GetInfoDialog(dialogName))
                {
                    dlg.Data = text;
                    dlg.Show();
                }
            }

            if (!e.Cancel)
            {
                // ToString(2) keeps major.minor: a file version 2.5.1 is shown as "2.5".
                item.SetVersion(nextVersion.ToString(2));
            }
        }
    }
}
