/*
 * Drives a dialog that loads data from a package file onto the selected devices. The principal
 * page supplies the file path and the devices, and a path change starts a background read of the
 * package. After a successful read, each section page (messages, alarms, background-music folders,
 * message files, alarm files) is filled and shown only when the package holds items for it. The
 * alarm pages also require every selected device to support alarms. Every page's selection change
 * re-evaluates HayAlgoSeleccionado, which gates AceptarCommand, and Enviar packs the choices into
 * UnpackingData and hands it to the unpacking service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MireTro;
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using EvlaRex.Components.ViewModels.Exportacion.CargarDatos;

namespace EvlaRex.Components.ViewModels.Exportacion
{
    public class CargarDatosDeDispositivoViewModel : NavigationBaseViewModel, IClose
    {
        /// <summary>
        /// Positions passed to EnsurePage, which set the tab order after the principal page:
        /// messages, alarms, background-music folders, message files, alarm files.
        /// </summary>
        private const int MensajesIndexPage = 1;
        private const int AlarmasIndexPage = 2;
        private const int CarpetasBgmIndexPage = 3;
        private const int ArchivosMensajesIndexPage = 4;
        private const int ArchivosAlarmasIndexPage = 5;

        /// <summary>
        /// True only when every selected device's repository record reports EsZsm1050; with no
        /// devices selected, All returns true. The repository is queried again on every read.
        /// </summary>
        private bool SoportaAlarmas
        {
            get { return DispositivosSeleccionados.Select(zsm => _repository.SistemaPorID(zsm.Id)).All(zsm => zsm.EsZsm1050); }
        }

        private readonly ISistemasZsmRepository _repository = ServiceLocator.Resolve<ISistemasZsmRepository>();
        private readonly IGruposRepository _gruposRepository = ServiceLocator.Resolve<IGruposRepository>();
        private SeleccionArchivosViewModel _archivosAlarmasViewModel;
        private SeleccionArchivosViewModel _archivosMensajesViewModel;
        private SeleccionCarpetasViewModel _carpetasBgmViewModel;
        private AlarmasViewModel _alarmasViewModel;

        private bool _cargando;
        private ListaMensajesViewModel _mensajesViewModel;
        /// <summary>
        /// Null until a path is chosen, and null again after a failed read; AceptarCommand's
        /// CanExecute and the page loaders depend on it.
        /// </summary>
        private PackageFileReader _packageReader;
        private PrincipalViewModel _principalViewModel;
        private bool _puedeEnviar;
        private bool _debeEnviarArchivos;

        public CargarDatosDeDispositivoViewModel()
        {
            // The principal page is the only page added without an index at construction; section
            // pages are added only after a package has been read.
            _principalViewModel = new PrincipalViewModel(_repository, _gruposRepository);
            _principalViewModel.PathChanged += _principalViewModel_PathChanged;
            _principalViewModel.SelectedZsmChanged += _principalViewModel_ZsmChanged;

            _alarmasViewModel = new AlarmasViewModel();
            // All section pages share one handler, so any selection change refreshes
            // HayAlgoSeleccionado, DebeEnviarArchivos and AceptarCommand.
            _alarmasViewModel.AsignacionesChanged += _viewModels_SelectedItemsChanged;

            _mensajesViewModel = new ListaMensajesViewModel();
            _mensajesViewModel.SelectedItemsChanged += _viewModels_SelectedItemsChanged;

            _archivosMensajesViewModel = new SeleccionArchivosViewModel(TipoArchivo.Mensaje)
            {
                Titulo = StringManager.GetString("cargardatossistema_tab_archivos_mensajes")
            };
            _archivosMensajesViewModel.SelectedItemsChanged += _viewModels_SelectedItemsChanged;
            
            _archivosAlarmasViewModel = new SeleccionArchivosViewModel(TipoArchivo.Alarma)
            {
                Titulo = StringManager.GetString("cargardatossistema_tab_archivos_alarmas")
            };
            _archivosAlarmasViewModel.SelectedItemsChanged += _viewModels_SelectedItemsChanged;

            _carpetasBgmViewModel = new SeleccionCarpetasViewModel
            {
                Titulo =  StringManager.GetString("guardardatos_carpetas_bgm")
            };
            _carpetasBgmViewModel.SelectedItemsChanged += _viewModels_SelectedItemsChanged;
            EnsurePage(_principalViewModel);
            ConfigurarCommands();
        }

        public RelayCommand AceptarCommand { get; private set; }
        public RelayCommand CancelarCommand { get; private set; }

        public bool Cargando
        {
            get { return _cargando; }
            private set { SetProperty(ref _cargando, value); }
        }

        /// <summary>
        /// True when at least one section has a choice; alarm assignments count through
        /// EstaAsignado even while SoportaAlarmas is false, although GetDesempaquetado then leaves
        /// them out.
        /// </summary>
        public bool HayAlgoSeleccionado
        {
            get
            {
                return (_mensajesViewModel.MensajesSeleccionados.Any() ||
                        _alarmasViewModel.Asignaciones.Any(a => a.EstaAsignado) ||
                        _archivosMensajesViewModel.Items.Seleccionados().Any() ||
                        _archivosAlarmasViewModel.Items.Seleccionados().Any() ||
                        _carpetasBgmViewModel.Items.Seleccionados().Any());
            }
        }

        /// <summary>
        /// Set by the selection handler: true when any extra message file, extra alarm file or BGM
        /// folder is chosen; messages and alarm assignments do not count.
        /// </summary>
        public bool DebeEnviarArchivos
        {
            get { return _debeEnviarArchivos; }
            private set
            {
                SetProperty(ref _debeEnviarArchivos, value);
            }
        }

        /// <summary>
        /// Created on the first successful package read and kept afterwards; it is null before
        /// that.
        /// </summary>
        public ResumenDatosViewModel ResumenViewModel { get; private set; }

        public bool PuedeEnviar
        {
            get { return _puedeEnviar; }
            private set { SetProperty(ref _puedeEnviar, value); }
        }

        public IEnumerable<IZsm> DispositivosSeleccionados { get { return _principalViewModel.DispositivosSeleccionados; } }

        public void SelectDevice(Wzsm1040 zsm)
        {
            _principalViewModel.SelectDevice(zsm);
        }

        /// <summary>
        /// GetDesempaquetado runs outside the try, so only a FileNotFoundException from
        /// CargarEnSistema becomes an error dialog, and in that case Close is not called.
        /// </summary>
        public void Enviar()
        {
            var data = GetDesempaquetado();

            try
            {
                ServiceLocator.Instancia().UnpackingService.CargarEnSistema(data);
                Close(CloseRequest.Accept);
            }
            catch (System.IO.FileNotFoundException)
            {
                var error = ServiceLocator.Resolve<IUserDialogsService>().GetInfoDialog("error");
                error.Data = StringManager.GetString("cargardatossistema_errordatoscompactados_texto");
                error.Title = StringManager.GetString("cargardatossistema_errordatoscompactados_titulo");
                error.Show();
            }
        }

        /// <summary>
        /// Builds the load request from the current page selections. Alarm assignments and extra
        /// alarm files are included only while SoportaAlarmas holds, and each assigned
        /// configuration is cloned for its sensor index with its activated flag. Requires
        /// _packageReader, which AceptarCommand checks before Enviar can run.
        /// </summary>
        public UnpackingData GetDesempaquetado()
        {
            List<IAlarma> configuracionesAlarma = new List<IAlarma>();
            foreach (var config in _alarmasViewModel.Asignaciones.Where(a => SoportaAlarmas && a.EstaAsignado))
            {
                var alarma = AlarmaBuilder.ClonarParaSensor(config.IndiceSensor, config.ConfiguracionSeleccionada.Item, config.Activada);
                configuracionesAlarma.Add(alarma);
            }

            return new UnpackingData(DispositivosSeleccionados.Select(zsm => zsm.Id), _packageReader.Path)
            {
                Alarmas = configuracionesAlarma,
                Mensajes = _mensajesViewModel.MensajesSeleccionados.ToArray(),
                Formatear = _principalViewModel.DebeFormatear,
                CarpetasMusicaFondo = _carpetasBgmViewModel.Items.Seleccionados().Select(c => c.Nombre).ToArray(),
                ArchivosMensajesExtras = _archivosMensajesViewModel.Items.Seleccionados().Select(a => a.Nombre).ToArray(),
                ArchivosAlarmasExtras = _archivosAlarmasViewModel.Items.Seleccionados().Where(a => SoportaAlarmas).Select(a => a.Nombre).ToArray()
            };
        }

        /// <summary>
        /// Empty paths are ignored. The returned loading task is not awaited, so the handler
        /// returns while the package is still being read.
        /// </summary>
        private void _principalViewModel_PathChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_principalViewModel.Path)) return;
            AnalizarArchivoAsync(_principalViewModel.Path);
        }

        /// <summary>
        /// Updates the title first. Then, only once a package has been read and no read is in
        /// progress, it brings the alarm pages in line with the new device set.
        /// </summary>
        private void _principalViewModel_ZsmChanged(object sender, EventArgs e)
        {
            OnZsmChanged();
            // Reloading a page clears its choices, so a page is reloaded only when the devices'
            // alarm support no longer matches whether it is shown.
            if (_packageReader != null && !Cargando)
            {
                // Example: the devices change from all alarm-capable to mixed, so SoportaAlarmas
                // is false while the alarm page is still listed, and CargarAlarmasEnViewModel
                // removes it.
                if (SoportaAlarmas != ResumenViewModel.Secciones.Contains(_alarmasViewModel))
                    CargarAlarmasEnViewModel();
                if (SoportaAlarmas != ResumenViewModel.Secciones.Contains(_archivosAlarmasViewModel))
                    CargarArchivosAlarmasEnViewModel();
            }
            AceptarCommand.RaiseCanExecuteChanged();
        }

        private void _viewModels_SelectedItemsChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(HayAlgoSeleccionado));

            DebeEnviarArchivos = _archivosAlarmasViewModel.Items.Seleccionados().Any() ||
                             _archivosMensajesViewModel.Items.Seleccionados().Any() ||
                             _carpetasBgmViewModel.Items.Seleccionados().Any();
            AceptarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reads the package on the calling thread and loads only alarms and messages.
        /// ResumenViewModel must already exist, because both loaders touch its sections.
        /// </summary>
        private void AnalizarArchivo(string pathArchivo)
        {
            _packageReader = new PackageFileReader(pathArchivo);
            _packageReader.Inicializar();

            CargarAlarmasEnViewModel();
            CargarMensajesEnViewModel();
        }

        /// <summary>
        /// The reader is replaced and Cargando is set before the background work starts, so
        /// ZsmChanged skips page syncing during the read. Inicializar runs on the thread pool, and
        /// the continuation runs on the captured synchronization context, so the page and summary
        /// edits happen there.
        /// </summary>
        private Task AnalizarArchivoAsync(string pathArchivo)
        {
            _packageReader = new PackageFileReader(pathArchivo);

            Cargando = true;

            var task = Task.Factory.StartNew(() => { _packageReader.Inicializar(); });
            task.ContinueWith(t =>
            {
                // On failure, everything from the package is undone: the path is reset, the reader
                // is cleared so AceptarCommand turns off, and every section is removed from both
                // the summary and the pages. ResumenViewModel is still null if no read has ever
                // succeeded.
                if (t.IsFaulted)
                {
                    _principalViewModel.ResetPath();
                    _packageReader = null;
                    ResumenViewModel?.Secciones.Remove(_mensajesViewModel);
                    ResumenViewModel?.Secciones.Remove(_alarmasViewModel);
                    ResumenViewModel?.Secciones.Remove(_archivosMensajesViewModel);
                    ResumenViewModel?.Secciones.Remove(_archivosAlarmasViewModel);
                    ResumenViewModel?.Secciones.Remove(_carpetasBgmViewModel);
                    AceptarCommand.RaiseCanExecuteChanged();
                    RemovePage(_mensajesViewModel);
                    RemovePage(_alarmasViewModel);
                    RemovePage(_archivosMensajesViewModel);
                    RemovePage(_archivosAlarmasViewModel);
                    RemovePage(_carpetasBgmViewModel);
                    
                    // The using block disposes the dialog once Show returns.
                    using (var modal = ServiceLocator.Resolve<IUserDialogsService>().GetInfoDialog("error"))
                    { 
                        modal.Title = Title;
                        modal.Data = StringManager.GetString("EXPIMP_ERROR_ARCHIVO_CARGA_MAL");
                        modal.Show();
                    }
                    TerminarCargaAsincrona();
                }
                else
                {
                    // The summary must exist before the loaders run, since each loader adds or
                    // removes its section there.
                    if (ResumenViewModel == null)
                    {
                        ResumenViewModel = new ResumenDatosViewModel()
                        {
                            EsCargarDatos = true
                        };
                        RaisePropertyChanged(nameof(ResumenViewModel));
                    }
                    CargarMensajesEnViewModel();
                    CargarAlarmasEnViewModel();
                    CargarCarpetasBgmEnViewModel();
                    CargarArchivosMensajesEnViewModel();
                    CargarArchivosAlarmasEnViewModel();
                    TerminarCargaAsincrona();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Returns the read task, not the continuation, so awaiting it does not wait for the
            // pages to be loaded.
            return task;
        }

        /// <summary>
        /// Shows the BGM page when the package lists folders; otherwise it removes the page from
        /// the pages and the summary.
        /// </summary>
        private void CargarCarpetasBgmEnViewModel()
        {
            if (_packageReader.CarpetasMusicaFondo.Count == 0)
            {
                RemovePage(_carpetasBgmViewModel);
                ResumenViewModel.Secciones.Remove(_carpetasBgmViewModel);
                return;
            }

            // Groups the package's music files by directory into one selectable folder per
            // directory. Example: bgm\a.mp3, bgm\b.mp3 and otros\c.mp3 give folder bgm with two
            // files and folder otros with one. A file with no directory part falls under an empty
            // key.
            var carpetasBgm = from str in _packageReader.ArchivosMusicaFondo
                group str by System.IO.Path.GetDirectoryName(str)
                into g
                select new CarpetaAudioSeleccionable(g.Key, g.ToArray());

            // Assigning Items replaces the folders from any previous package.
            _carpetasBgmViewModel.Items = carpetasBgm.ToArray();
            EnsurePage(_carpetasBgmViewModel, CarpetasBgmIndexPage);
            AsegurarResumen(_carpetasBgmViewModel);
        }

        private void TerminarCargaAsincrona()
        {
            Cargando = false;
        }
        
        /// <summary>
        /// Hides the alarm page when the devices lack alarm support or the package has no alarms;
        /// otherwise it loads the configurations and shows the page. ZsmChanged also calls it to
        /// add or drop the page when the devices change.
        /// </summary>
        private void CargarAlarmasEnViewModel()
        {
            if (!SoportaAlarmas || _packageReader.Alarmas.Count == 0)
            {
                RemovePage(_alarmasViewModel);
                ResumenViewModel.Secciones.Remove(_alarmasViewModel);
                return;
            }

            _alarmasViewModel.Configuraciones = _packageReader.Alarmas.ToArray();
            EnsurePage(_alarmasViewModel, AlarmasIndexPage);
            AsegurarResumen(_alarmasViewModel);
        }

        /// <summary>
        /// Applies the same rule as the alarm page to the extra alarm files.
        /// </summary>
        private void CargarArchivosAlarmasEnViewModel()
        {
            if (!SoportaAlarmas || _packageReader.ArchivosAlarmas.Count == 0)
            {
                RemovePage(_archivosAlarmasViewModel);
                ResumenViewModel.Secciones.Remove(_archivosAlarmasViewModel);
                return;
            }

            var archivosSeleccionables = _packageReader.ArchivosAlarmas.Select(nombre => new ArchivoSeleccionable(nombre, Components.Enums.TipoArchivoRemoto.Alarmas));
            _archivosAlarmasViewModel.Items = archivosSeleccionables.ToArray();
            EnsurePage(_archivosAlarmasViewModel, ArchivosAlarmasIndexPage);
            AsegurarResumen(_archivosAlarmasViewModel);
        }

        /// <summary>
        /// Message files need no device capability; only an empty list hides this page.
        /// </summary>
        private void CargarArchivosMensajesEnViewModel()
        {
            if (_packageReader.ArchivosMensajes.Count == 0)
            {
                RemovePage(_archivosMensajesViewModel);
                ResumenViewModel.Secciones.Remove(_archivosMensajesViewModel);
                return;
            }

            var archivosSeleccionables = _packageReader.ArchivosMensajes.Select(nombre => new ArchivoSeleccionable(nombre, Components.Enums.TipoArchivoRemoto.Mensajes));
            _archivosMensajesViewModel.Items = archivosSeleccionables.ToArray();
            EnsurePage(_archivosMensajesViewModel, ArchivosMensajesIndexPage);
            AsegurarResumen(_archivosMensajesViewModel);
        }

        /// <summary>
        /// The messages page is shown whenever the package contains messages.
        /// </summary>
        private void CargarMensajesEnViewModel()
        {
            if (_packageReader.Mensajes.Count == 0)
            {
                RemovePage(_mensajesViewModel);
                ResumenViewModel.Secciones.Remove(_mensajesViewModel);
                return;
            }
            _mensajesViewModel.Mensajes = _packageReader.Mensajes.ToArray();
            EnsurePage(_mensajesViewModel, MensajesIndexPage);
            if (!ResumenViewModel.Secciones.Contains(_mensajesViewModel))
            {
                AsegurarResumen(_mensajesViewModel);
            }
        }

        /// <summary>
        /// Adds a section at most once, so Secciones gets no duplicates across repeated loads.
        /// </summary>
        private void AsegurarResumen(ISummaryView viewModel)
        {
            if (ResumenViewModel.Secciones.Contains(viewModel)) return;
            ResumenViewModel.Secciones.Add(viewModel);
        }

        private void ConfigurarCommands()
        {
            // Accept needs a read package, at least one device and some selection. The selection
            // handlers and ZsmChanged call RaiseCanExecuteChanged to refresh this state.
            AceptarCommand = new RelayCommand(Enviar, () => _packageReader != null && _principalViewModel.DispositivosSeleccionados.Any() && HayAlgoSeleccionado);
            CancelarCommand = new RelayCommand(() => Close(CloseRequest.Cancel));
        }

        /// <summary>
        /// The title uses the first selected device's name. No devices, or an empty name, gives the
        /// placeholder title.
        /// </summary>
        private void OnZsmChanged()
        {
            var nombreSeleccionado = _principalViewModel.DispositivosSeleccionados.Select(d => d.Nombre).FirstOrDefault();
            if (!String.IsNullOrEmpty(nombreSeleccionado))
            {
                Title = StringManager.GetString("cargardatos_title_x", nombreSeleccionado);
            }
            else
            {
                Title = "_NO_DEVICES_";
            }
        }

        /// <summary>
        /// Closing the dialog passes the close on to the summary and the principal page.
        /// </summary>
        protected override void OnClosing()
        {
            base.OnClosing();
            TryClose();
        }

        /// <summary>
        /// ResumenViewModel is null until a read succeeds and may not implement IClose; the as-cast
        /// and the null check skip it in those cases.
        /// </summary>
        public void TryClose()
        {
            (ResumenViewModel as IClose)?.TryClose();
            ((IClose)_principalViewModel)?.TryClose();
        }
    }
}
