/*
 * Lists devices discovered on the local network so the user can pick one. While the view is shown,
 * discovery events add each new device to Sistemas, tagged with the name stored for its MAC in the
 * sistemas table. Refreshing clears the list and rescans, then stays disabled until a one-shot
 * timer turns it back on. Accept is enabled only while a device is selected.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Timers;
using MireTro;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels
{
    public class SeleccionDispositivoRedViewModel : BaseViewModel
    {
        /// <summary>
        /// Wraps a discovered device with the name found in the local data set; ExisteAcceso is
        /// true only when that name is non-empty.
        /// </summary>
        public class DispositivoLanModel : DispositivoRedLocal
        {
            public string NombreAcceso { get; set; }

            public bool ExisteAcceso { get { return !String.IsNullOrEmpty(NombreAcceso); } }

            public static DispositivoLanModel FromDispositivoRedLocal(DispositivoRedLocal dispositivo)
            {
                return new DispositivoLanModel()
                {
                    NombreRed = dispositivo.NombreRed,
                    Mac = dispositivo.Mac,
                    DHCP = dispositivo.DHCP,
                    IP = dispositivo.IP,
                    PuertoComunicaciones = dispositivo.PuertoComunicaciones,
                    PuertoTFTP = dispositivo.PuertoTFTP,
                    Tipo = dispositivo.Tipo
                };
            }
        }

        public ObservableCollection<DispositivoLanModel> Sistemas { get; } = new ObservableCollection<DispositivoLanModel>();

        private bool _haySeleccionado;
        private bool _puedeRefrescar;
        private DispositivoRedLocal _seleccionado;
        private Timer _timerRefresco = new Timer();

        public SeleccionDispositivoRedViewModel()
        {
            PuedeRefrescar = true;

            // A one-shot 3000 ms timer: after a refresh, PuedeRefrescar turns back on once, not
            // repeatedly.
            _timerRefresco.AutoReset = false;
            _timerRefresco.Interval = 3000;
            _timerRefresco.Elapsed += (s, e) => PuedeRefrescar = true;

            AceptarCommand = new RelayCommand(() => Close(CloseRequest.Accept), () => HaySeleccionado);
            CancelarCommand = new RelayCommand(() => Close(CloseRequest.Cancel));
            RefrescarCommand = new RelayCommand(() => RefrescarLista());

            Title = StringManager.GetString("selecciondispositivored_title");
        }
        #region Commands

        public RelayCommand AceptarCommand { get; private set; }
        public RelayCommand CancelarCommand { get; private set; }
        public RelayCommand RefrescarCommand { get; private set; }

        #endregion

        #region Bindings

        public bool HaySeleccionado
        {
            get { return _haySeleccionado; }
            private set
            {
                // The command state is refreshed only when the flag actually changes.
                if (SetProperty(ref _haySeleccionado, value))
                {
                    AceptarCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DispositivoRedLocal Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                {
                    HaySeleccionado = Seleccionado != null;
                }
            }
        }

        public bool PuedeRefrescar
        {
            get { return _puedeRefrescar; }
            private set { SetProperty(ref _puedeRefrescar, value); }
        }
        #endregion

        /// <summary>
        /// Subscribes before the first scan, so devices reported by that scan reach the list;
        /// ViewIsDisappearing detaches the same handler and stops the timer.
        /// </summary>
        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            var discoveryService = ServiceLocator.Resolve<IDiscoveryService>();
            discoveryService.DispositivoDescubierto += DiscoveryService_SistemaLocalIniciado;
            RefrescarLista();
        }

        public override void ViewIsDisappearing()
        {
            _timerRefresco.Stop();
            ServiceLocator.Resolve<IDiscoveryService>().DispositivoDescubierto -= DiscoveryService_SistemaLocalIniciado;
            base.ViewIsDisappearing();
        }

        private void DiscoveryService_SistemaLocalIniciado(object value, DispositivoDescubiertoEventArgs e)
        {
            var dispositivo = DispositivoLanModel.FromDispositivoRedLocal(e.Dispositivo);

            // A device already listed with the same MAC and IP is ignored; the same MAC at a new
            // IP is added as another entry.
            if (Sistemas.Any(d => d.Mac == e.Dispositivo.Mac && d.IP == e.Dispositivo.IP)) return;

            // Single quotes in the MAC are doubled for the DataTable filter, so ab'c becomes
            // 'ab''c'. With no matching row, Convert.ToString of null gives an empty string, so
            // ExisteAcceso is false.
            var dataRow = ((DataSet)ServiceLocator.Resolve<GalbeNor.ZsmDataSet>()).Tables["sistemas"].Select("mac='" + Convert.ToString((object)e.Dispositivo.Mac).Replace("'", "''") + "'").FirstOrDefault();
            dispositivo.NombreAcceso = Convert.ToString(dataRow?["nombre"]);

            Sistemas.Add(dispositivo);
        }

        private void RefrescarLista()
        {
            // Calls made during the cool-down are ignored. Otherwise the list is cleared before
            // Escanear, so the results are rebuilt through the discovery handler.
            if (!PuedeRefrescar) return;
            
            Sistemas.Clear();
            PuedeRefrescar = false;
            _timerRefresco.Start();
            ServiceLocator.Resolve<IDiscoveryService>().Escanear();
        }
    }
}
