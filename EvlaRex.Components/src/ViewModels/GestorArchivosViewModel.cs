/*
 * Builds a tabbed file-manager screen for one device, choosing the file tabs from the device type
 * and giving all of them one shared FilesystemRepository. The repository is built from the
 * device's file reader and the transfer manager taken from ServiceLocator. Appearing and
 * disappearing are passed on to every tab. While visible, the view watches connection state and
 * closes itself with an error when the device is disconnected or in error. Disappearing also
 * disposes the shared repository, which is not rebuilt on a later appearance.
 */
using System;
using System.Text;
using EvlaRex.Components.Services;
using MireTro;

namespace EvlaRex.Components.ViewModels
{
    public class GestorArchivosViewModel : TabControlViewModel
    {
        private readonly Wzsm1040 _sistema;
        /// <summary>
        /// Shared by every tab created in the constructor; disposed in ViewIsDisappearing.
        /// </summary>
        private FilesystemRepository _repository;
        #region Propiedades

        private int _indiceSeleccionado;

        #endregion

        public GestorArchivosViewModel(Wzsm1040 sistema)
        {
            _sistema = sistema;
            _repository = new FilesystemRepository(_sistema.LectorArchivos, ServiceLocator.Instancia().GestorTransferencias);
            // Zsm1050 gets the alarms tab on top of the two Zsm1000 tabs, Zsm1040 gets only the
            // messages tab, and any other type adds no tabs.
            switch (_sistema.Tipo)
            {
                case TipoDispositivo.Zsm1000:
                    Items.Add(new ArchivosBgmTabViewModel(sistema, _repository));
                    Items.Add(new ArchivosMensajesTabViewModel(sistema, _repository));
                    break;
                case TipoDispositivo.Zsm1050:
                    Items.Add(new ArchivosBgmTabViewModel(sistema, _repository));
                    Items.Add(new ArchivosMensajesTabViewModel(sistema, _repository));
                    Items.Add(new ArchivosAlarmasTabViewModel(sistema, _repository));
                    break;
                case TipoDispositivo.Zsm1040:
                    Items.Add(new ArchivosMensajesTabViewModel(sistema, _repository));
                    break;
            }

            // The system ID is cast to short to look up the device name that fills the localized
            // title.
            Title = StringManager.GetString("gestorarchivos_titulo", ServiceLocator.Instancia().NameProvider.NameByIdSistema((short)sistema.ID));
            _indiceSeleccionado = 0;
        }

        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();
            foreach (var tabItem in Items)
                tabItem.ViewIsDisappearing();
            // Disposed only after every tab's ViewIsDisappearing has run.
            _repository.Dispose();
            // Removing the handler here balances the += in ViewIsAppearing, so repeated show/hide
            // cycles do not stack handlers.
            _sistema.CambioEstado -= _sistema_CambioEstado;
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            foreach (var tabItem in Items)
                tabItem.ViewIsAppearing();
            _sistema.CambioEstado += _sistema_CambioEstado;
        }

        void _sistema_CambioEstado(object sender, EventArgs e)
        {
            // Any other state, such as a reconnection in progress, leaves the view open.
            if (_sistema.Estado == EstadoConexion.Desconectado || _sistema.Estado == EstadoConexion.Error)
                Close(CloseRequest.Error);
        }

        #region TabControl
        public int IndiceSeleccionado
        {
            get { return _indiceSeleccionado; }
            set { SetProperty(ref _indiceSeleccionado, value); }
        }

        public string TabSeleccionada
        {
            // Reads the Name of the tab at the current index.
            get { return Items[_indiceSeleccionado].Name; }
            set { IndiceSeleccionado = IndexOfName(value); }
        }

        /// <summary>
        /// Returns the index of the first tab whose Name equals value, compared with Object.Equals
        /// so a null only matches a null name. An unknown name falls back to 0, so setting
        /// TabSeleccionada to a missing name selects the first tab.
        /// </summary>
        private int IndexOfName(string value)
        {
            for (int i = 0; i < Items.Count; i++)
                if (Object.Equals(value, Items[i].Name))
                    return i;
            return 0;
        }


        #endregion
    }
}
