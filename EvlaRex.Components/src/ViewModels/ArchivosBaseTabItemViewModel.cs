/*
 * Drives a file-manager tab that lists the remote entries of one file type on a Wzsm1040 system
 * and turns user commands into delete, rename, create, download, copy and send requests. A derived
 * class must call ConfigurarSistema, one of the two command setups (root-only or folder mode) and
 * ConfigurarArchivos before the view appears, because the selection handlers and ViewIsAppearing
 * read the system, the commands and the collection. Each IsSelected change on a wired file or
 * folder is counted into HayArchivosSeleccionados, which then refreshes the commands' CanExecute.
 * Send, download and copy requests become transfer objects handed to a transfer manager obtained
 * from ServiceLocator. Sending a local folder whose remote directory does not exist yet is
 * deferred: its paths wait in _enviosDiferidos until a folder with that name is added to Archivos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvlaRex.Components.Services;
using EvlaRex.Components.Models;
using MireTro;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;
using System.Collections.Specialized;

namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// Holds the configuration chosen by the derived class (file type, collection, system, command
    /// set) and the selection flags the commands read. Nothing here sets these up on its own, so
    /// the Configurar helpers are its setup sequence.
    /// </summary>
    public class ArchivosBaseTabItemViewModel : TabItemViewModel
    {
        private RemoteEntriesCollection _archivos;
        /// <summary>
        /// Set only through ConfigurarAtajosTeclado and exposed read-only.
        /// </summary>
        private bool _hayAtajosTeclado;
        /// <summary>
        /// True after ConfigurarComandosModoCarpetas and false after
        /// ConfigurarComandosArchivosEnRaiz. ViewIsAppearing and ViewIsDisappearing both read it to
        /// decide on the directory-deletion failure handler, so it must not change while the view
        /// is shown, or the unsubscribe would not match the subscribe.
        /// </summary>
        private bool _soportaDirectorios;
        private Wzsm1040 _sistema;
        /// <summary>
        /// While true, the IsSelected handlers return at once. DeseleccionarTodos sets it so that
        /// clearing many selections does not trigger a recount and command refresh for each file.
        /// </summary>
        private bool _suspenderPropertyChanged = false;
        /// <summary>
        /// Chosen in ConfigurarArchivos. It filters file-deletion failure events and is passed to
        /// every delete, send, download and copy builder.
        /// </summary>
        private TipoArchivo _tipoArchivo;
        /// <summary>
        /// Recounted by Directorios_PropertyChanged whenever a wired folder's IsSelected changes.
        /// </summary>
        private int _selectedFoldersCount = 0;
        private bool _hayArchivosSeleccionados;

        //Guardar gestor para enviar archivos una vez recibida la respuesta
        //de CrearDirectorioMusicaFondo
        private List<EnvioDiferido> _enviosDiferidos = new List<EnvioDiferido>();

        //Constructor
        public ArchivosBaseTabItemViewModel(string tabName, FilesystemRepository repo) : base(tabName)
        {
            // Stored here, but no collection exists until ConfigurarArchivos passes this
            // repository to its factory.
            this.Repository = repo;
        }

        //Propiedades
        public RemoteEntriesCollection Archivos
        {
            // Null until ConfigurarArchivos runs.
            get { return _archivos; }
        }

        //Comandos gestor de archivos
        public RelayCommand BorrarArchivosCommand { get; private set; }
        /// <summary>
        /// The RemoteFolder commands receive the target folder as their parameter. In root mode all
        /// of them are disabled placeholders.
        /// </summary>
        public RelayCommand<RemoteFolder> BorrarArchivosDirectorioCommand { get; private set; }
        public RelayCommand<RemoteFolder> BorrarDirectorioCommand { get; private set; }
        public RelayCommand CopiarArchivosCommand { get; private set; }
        public RelayCommand CrearCanalCommand { get; private set; }
        public RelayCommand DescargarArchivosCommand { get; private set; }
        public RelayCommand EnviarArchivosCommand { get; private set; }
        public RelayCommand EnviarDirectorioCommand { get; private set; }
        public RelayCommand<RemoteFolder> EnviarPistasDirectorioCommand { get; private set; }
        public bool HayAtajosTeclado { get { return _hayAtajosTeclado; } }
        public bool SoportaDirectorios { get { return _soportaDirectorios; } }
        public RelayCommand<RemoteFolder> RenombrarDirectorioCommand { get; private set; }

        //Repositorio
        public FilesystemRepository Repository { get; private set; }

        //Recurso
        public Wzsm1040 Sistema { get { return _sistema; } }

        #region Comandos
        /// <summary>
        /// True only when the system is not flagged EsZsm1050 and MensajeSonandoAhora returns
        /// something. EnviarArchivosADirectorios uses it to decide whether to offer cancelling the
        /// current message before sending.
        /// </summary>
        private bool HaySonandoMensajeZsm1040
        {
            get
            {
                return
                    !_sistema.EsZsm1050 &&
                    _sistema.MensajeSonandoAhora() != null;
            }
        }
        #endregion

        //True si hay archivos seleccionados
        //Polimórfico, depende de si soporta directorios
        public bool HayArchivosSeleccionados
        {
            get
            {
                return _hayArchivosSeleccionados;
            }
            private set
            {
                // Commands are refreshed only when SetProperty reports a change. This setter
                // dereferences all four file commands, so a command setup must have run before any
                // selection is counted.
                if (SetProperty(ref _hayArchivosSeleccionados, value))
                {
                    this.RaiseCanExecuteEnComandosArchivos();
                }
            }
        }

        /// <summary>
        /// Refreshes the four commands whose CanExecute reads HayArchivosSeleccionados in at least
        /// one mode. In folder mode EnviarArchivosCommand depends on folder selection instead, and
        /// Directorios_PropertyChanged also refreshes it.
        /// </summary>
        private void RaiseCanExecuteEnComandosArchivos()
        {
            this.EnviarArchivosCommand.RaiseCanExecuteChanged();
            this.BorrarArchivosCommand.RaiseCanExecuteChanged();
            this.DescargarArchivosCommand.RaiseCanExecuteChanged();
            this.CopiarArchivosCommand.RaiseCanExecuteChanged();
        }

        #region View Appearance actions

        /// <summary>
        /// Detaches what ViewIsAppearing attached. Folder_Added_CollectionChanged, added once in
        /// ConfigurarArchivos, stays subscribed, so a folder that arrives while the view is hidden
        /// still releases its deferred sends.
        /// </summary>
        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();
            _sistema.EscritorArchivos.FalloBorradoArchivo -= EscritorArchivos_FalloBorradoArchivos;
            // Mirrors the conditional subscribe in ViewIsAppearing.
            if (this._soportaDirectorios)
            {
                _sistema.EscritorArchivos.FalloBorradoDirectorio -= EscritorArchivos_FalloBorradoDirectorio;
            }
            Archivos.CollectionChanged -= this.Folder_Files_CollectionChanged;
            UnwirePropertyChangedEvent(Archivos);
        }

        /// <summary>
        /// Reattaches deletion-failure dialogs and selection tracking for as long as the view is
        /// visible.
        /// </summary>
        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            _sistema.EscritorArchivos.FalloBorradoArchivo += EscritorArchivos_FalloBorradoArchivos;
            if (this._soportaDirectorios)
            {
                _sistema.EscritorArchivos.FalloBorradoDirectorio += EscritorArchivos_FalloBorradoDirectorio;
            }
            // Removing before adding, and unwiring before wiring, keeps every handler attached
            // exactly once, even though ConfigurarArchivos has already wired the collection before
            // the first appearance.
            Archivos.CollectionChanged -= this.Folder_Files_CollectionChanged;
            UnwirePropertyChangedEvent(Archivos);
            WirePropertyChangedEvent(Archivos);
            Archivos.CollectionChanged += this.Folder_Files_CollectionChanged;
            // Selections made while the handlers were detached went uncounted, so the flag is
            // recomputed from the current state.
            this.HayArchivosSeleccionados = Archivos.SelectedFiles.Count() > 0;
        }

        /// <summary>
        /// Shows an error dialog for a failed directory deletion, picking the text from the reason:
        /// NoExiste and EnUso have their own strings and any other reason gets the generic one.
        /// Unlike the file handler, it does not filter by type.
        /// </summary>
        private void EscritorArchivos_FalloBorradoDirectorio(object sender, DirectorioRemotoBorradoEventArgs e)
        {
            using (IModalWindow<String> dialog = UserDialogs.GetInfoDialog("error"))
            {
                dialog.Title = StringManager.GetString("userdialog_borrado_directorio");
                switch (e.Razon)
                {
                    case RazonFalloBorrado.NoExiste:
                        dialog.Data = StringManager.GetString("userdialog_error_directorio_no_existe");
                        break;
                    case RazonFalloBorrado.EnUso:
                        dialog.Data = StringManager.GetString("userdialog_error_directorio_en_uso");
                        break;
                    default:
                        dialog.Data = StringManager.GetString("userdialog_error_desconocido");
                        break;
                }
                dialog.Show();
            }
        }

        /// <summary>
        /// Same mapping as the directory handler, but events for a file whose Tipo differs from
        /// _tipoArchivo are ignored, so the tab only reports failures for its own file type.
        /// </summary>
        private void EscritorArchivos_FalloBorradoArchivos(object sender, ArchivoRemotoBorradoEventArgs e)
        {
            //Filtrar tipo
            if (e.Archivo.Tipo != _tipoArchivo)
            {
                return;
            }

            using (IModalWindow<String> dialog = UserDialogs.GetInfoDialog("error"))
            {
                dialog.Title = StringManager.GetString("userdialog_borrado_archivo");
                switch (e.Razon)
                {
                    case RazonFalloBorrado.NoExiste:
                        dialog.Data = StringManager.GetString("userdialog_error_archivo_no_existe");
                        break;
                    case RazonFalloBorrado.EnUso:
                        dialog.Data = StringManager.GetString("userdialog_error_archivo_en_uso");
                        break;
                    default:
                        dialog.Data = StringManager.GetString("userdialog_error_desconocido");
                        break;
                }
                dialog.Show();
            }
        }
        #endregion

        #region Helpers de configuración
        /// <summary>
        /// The factory builds the collection from Repository, and then every entry already in it,
        /// including files inside folders, is wired for selection tracking.
        /// Folder_Added_CollectionChanged is subscribed only here, so calling this twice would
        /// process deferred sends twice.
        /// </summary>
        protected void ConfigurarArchivos(TipoArchivo tipo, Func<FilesystemRepository, RemoteEntriesCollection> collectionFunc)
        {
            _tipoArchivo = tipo;
            this._archivos = collectionFunc(Repository);
            
            this.WirePropertyChangedEvent(Archivos);
            this.Archivos.CollectionChanged += this.Folder_Files_CollectionChanged;
            this.Archivos.CollectionChanged += this.Folder_Added_CollectionChanged;
        }

        protected void ConfigurarAtajosTeclado(Boolean hayAtajosTeclado)
        {
            _hayAtajosTeclado = hayAtajosTeclado;
        }

        /// <summary>
        /// Root mode: only the plain file commands work, and files are sent to the default location
        /// (empty directory name). Copying to another system is offered only in this mode.
        /// </summary>
        protected void ConfigurarComandosArchivosEnRaiz()
        {
            //Comandos dummy
            this.EnviarPistasDirectorioCommand = RelayCommand<RemoteFolder>.CreateDisabled();
            this.BorrarDirectorioCommand = RelayCommand<RemoteFolder>.CreateDisabled();
            this.BorrarArchivosDirectorioCommand = RelayCommand<RemoteFolder>.CreateDisabled();
            this.RenombrarDirectorioCommand = RelayCommand<RemoteFolder>.CreateDisabled();
            this.CrearCanalCommand = RelayCommand.CreateDisabled();
            this.EnviarDirectorioCommand = RelayCommand.CreateDisabled();
            this.EnviarArchivosCommand = new RelayCommand(this.EnviarArchivosARaiz);
            this.CopiarArchivosCommand = new RelayCommand(this.CopiarArchivosActualesAZsm, () => HayArchivosSeleccionados);
            this.BorrarArchivosCommand = new RelayCommand(this.BorrarArchivosSeleccionadosActualmente, () => HayArchivosSeleccionados);
            this.DescargarArchivosCommand = new RelayCommand(this.DescargarArchivosSeleccionados, () => HayArchivosSeleccionados);

            _soportaDirectorios = false;
        }

        /// <summary>
        /// Folder mode: the directory commands are enabled, gated by EsDirectorioOperable, and
        /// sending goes to the folders the user has selected rather than to the root.
        /// </summary>
        protected void ConfigurarComandosModoCarpetas()
        {
            this.EnviarPistasDirectorioCommand = new RelayCommand<RemoteFolder>(this.InsertarEnDirectorio, this.EsDirectorioOperable);
            this.BorrarDirectorioCommand = new RelayCommand<RemoteFolder>(this.BorrarDirectorio, this.EsDirectorioOperable);
            // Gated on the folder's own file selection, not on HayArchivosSeleccionados.
            this.BorrarArchivosDirectorioCommand =
                new RelayCommand<RemoteFolder>(this.BorrarArchivosSeleccionadosDirectorio, folder => folder != null && folder.Files.SelectedFiles.Count() > 0);
            this.RenombrarDirectorioCommand = new RelayCommand<RemoteFolder>(this.RenombrarDirectorio, this.EsDirectorioOperable);
            this.CrearCanalCommand = new RelayCommand(this.CrearNuevoDirectorio);
            this.EnviarDirectorioCommand = new RelayCommand(this.EnviarDirectorio);
            // CanExecute scans Archivos for a selected folder each time it is queried; it does not
            // use _selectedFoldersCount.
            this.EnviarArchivosCommand = new RelayCommand(this.EnviarArchivosADirectoriosSeleccionados,
                () => Archivos.OfType<RemoteFolder>().Any(folder => folder.IsSelected == true));
            this.CopiarArchivosCommand = RelayCommand.CreateDisabled();
            this.BorrarArchivosCommand = new RelayCommand(this.BorrarArchivosSeleccionadosActualmente,
                () => HayArchivosSeleccionados);
            this.DescargarArchivosCommand =
                new RelayCommand(this.DescargarArchivosSeleccionados, () => HayArchivosSeleccionados);

            this._soportaDirectorios = true;
        }

        /// <summary>
        /// Asks for a target system through a selector given a predicate that compares each
        /// candidate's Id with the current system's ID. It then queues one copy transfer per
        /// selected file path, from Sistema.ID to the chosen system. Unlike download, it leaves the
        /// selection in place afterwards.
        /// </summary>
        private void CopiarArchivosActualesAZsm()
        {
            using (IModalWindow<IZsm> win = UserDialogs.GetSelectZsm((IZsm zsm) => zsm.Id == Sistema.ID))
            {
                win.Title = StringManager.GetString("userdialog_seleccion_zsm_copiar_archivos_title");
                win.Show();

                // Only an explicit false cancels here; a null Data is checked separately below.
                if (win.DialogResult == false)
                {
                    return;
                }

                if (win.Data == null)
                {
                    return;
                }

                CopiaArchivoBuilder builder = CopiaArchivoBuilder.CopiarArchivo(_tipoArchivo);
                builder.Repositorio = ServiceLocator.Resolve<ISistemasZsmRepository>();
                builder.Desde(Sistema.ID);
                builder.En(win.Data.Id);

                // The query is lazy, and ToArray builds all copies before they are inserted as one
                // batch.
                var copias = Archivos.SelectedFiles.Select(a => a.Path).Select(path => builder.Crear(path));
                ServiceLocator.Resolve<IGestorTransferencias>().InsertarTransferencias(copias.ToArray());
            }
        }

        /// <summary>
        /// Must run before ViewIsAppearing and before any command executes, since both dereference
        /// _sistema.
        /// </summary>
        protected void ConfigurarSistema(Wzsm1040 sistema)
        {
            this._sistema = sistema;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Appends the first free number to the base name. With base "X" and existing folders "X"
        /// and "X 1", the loop tries "X 1" and then "X 2", and returns "X 2". If no folder is named
        /// "X", the base is returned unchanged.
        /// </summary>
        private String AjustarNombreCanalNuevo(String nombreBase)
        {
            String nombrePorDefecto = nombreBase;
            Int32 numeroAñadir = 0;
            while (Archivos.OfType<RemoteFolder>().Any(d => d.Name == nombrePorDefecto))
            {
                numeroAñadir++;
                nombrePorDefecto = String.Format("{0} {1}", nombreBase, numeroAñadir);
            }
            return nombrePorDefecto;
        }

        /// <summary>
        /// Attached to every wired file, including files inside folders, but it always recounts the
        /// top-level Archivos.SelectedFiles.
        /// </summary>
        private void Archivos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_suspenderPropertyChanged)
            {
                return;
            }

            //Filtrar evento
            if (e.PropertyName != "IsSelected")
            {
                return;
            }

            this.HayArchivosSeleccionados = Archivos.SelectedFiles.Count() > 0;
        }

        /// <summary>
        /// Keeps _selectedFoldersCount in step with folder selection and refreshes the send
        /// command, whose folder-mode CanExecute depends on selected folders.
        /// </summary>
        private void Directorios_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_suspenderPropertyChanged)
            {
                return;
            }

            //Filtrar evento
            if (e.PropertyName != "IsSelected")
            {
                return;
            }

            _selectedFoldersCount =
                Archivos.OfType<RemoteFolder>().Count(folder => folder.IsSelected == true);

            this.EnviarArchivosCommand.RaiseCanExecuteChanged();
        }
        #endregion

        //Archivos
        #region Comandos Archivos
        private void BorrarArchivosSeleccionadosActualmente()
        {
            BorrarArchivosSeleccionados(Archivos.SelectedFiles);
        }

        /// <summary>
        /// The command's CanExecute has already required a non-null folder with at least one
        /// selected file.
        /// </summary>
        private void BorrarArchivosSeleccionadosDirectorio(RemoteFolder folder)
        {
            BorrarArchivosSeleccionados(folder.Files.SelectedFiles);
        }

        /// <summary>
        /// Manejador común de borrado de archivos
        /// </summary>
        /// <param name="files"></param>
        private void BorrarArchivosSeleccionados(IEnumerable<RemoteFile> files)
        {
            // An empty selection returns before any confirmation dialog is shown.
            if (!files.Any())
            {
                return;
            }

            using (IModalWindow<String> yesnodialog = UserDialogs.GetYesNoDialog("warning"))
            {
                yesnodialog.Title = StringManager.GetString("userdialog_borrar_archivos_audio_title");
                yesnodialog.Data = StringManager.GetString("userdialog_borrar_archivos_audio_body");

                yesnodialog.Show();
                if (yesnodialog.DialogResult == false)
                {
                    return;
                }
                foreach (var archivo in files)
                {
                    // Each file becomes its own delete request tagged with this tab's type.
                    // Failures come back later through FalloBorradoArchivo rather than from this
                    // call.
                    _sistema.EscritorArchivos.BorrarArchivo(archivo.Path, _tipoArchivo);
                }
                // Runs only after the user confirms. A cancelled dialog keeps the selection.
                DeseleccionarTodos();
            }
        }

        /// <summary>
        /// Deletes by folder name, and only when the dialog returns true. A null or false result
        /// leaves the folder alone.
        /// </summary>
        private void BorrarDirectorio(RemoteFolder folder)
        {
            using (IModalWindow<String> yesnodialog = UserDialogs.GetYesNoDialog("asterisk"))
            {
                yesnodialog.Title = StringManager.GetString("gestorarchivos_msg_borrar_directorio_titulo");
                yesnodialog.Data = StringManager.GetString("gestorarchivos_msg_borrar_directorio_x", folder.Name);
                yesnodialog.Show();
                if (yesnodialog.DialogResult == true)
                {
                    _sistema.EscritorArchivos.BorrarDirectorioMusicaFondo(folder.Name);
                    DeseleccionarTodos();
                }
            }
        }

        /// <summary>
        /// Only asks for the directory to be created; no files are queued, so this path adds
        /// nothing to _enviosDiferidos.
        /// </summary>
        private void CrearNuevoDirectorio()
        {
            //Calcular nombre de nuevo directorio
            String nombrePorDefecto = 
                this.AjustarNombreCanalNuevo(StringManager.GetString("gestorarchivos_bt_crear_directorio"));
            //Pedir nombre al usuario
            String nombreDirectorio =
                this.PreguntarUsuarioNombreDirectorio(nombrePorDefecto);
            // Null means the dialog was cancelled; empty means the user entered only whitespace,
            // which Trim reduced to "".
            if (String.IsNullOrEmpty(nombreDirectorio))
            {
                return;
            }

            //Mandar mensaje
            _sistema.EscritorArchivos.CrearDirectorioMusicaFondo(nombreDirectorio);
        }

        /// <summary>
        /// Returns null when the dialog result is false, and otherwise the entered text with
        /// surrounding whitespace trimmed.
        /// </summary>
        private String PreguntarUsuarioNombreDirectorio(String nombrePorDefecto)
        {
            using (IModalWindow<String> textdialog = UserDialogs.GetTextEntryDialog())
            {
                textdialog.Data = nombrePorDefecto;
                textdialog.Title = StringManager.GetString("gestorarchivos_bt_crear_directorio");
                textdialog.Show();
                if (textdialog.DialogResult == false)
                {
                    return null;
                }
                return textdialog.Data.Trim();
            }
        }

        /// <summary>
        /// Every selected file becomes a download into the chosen local folder, all inserted as one
        /// batch, and the selection is then cleared.
        /// </summary>
        private void DescargarArchivosSeleccionados()
        {
            using (IModalWindow<String> win = UserDialogs.GetSelectFolderDialog())
            {
                win.Show();
                if (win.DialogResult == false)
                {
                    return;
                }

                String destino = win.Data;
                var creador = DescargaBuilder.Descarga(_sistema, _tipoArchivo);
                // The Comunicaciones service is cast to ISistemasZsmRepository; the cast throws if
                // that object does not implement it.
                creador.RepositorioSistemas = (ISistemasZsmRepository)ServiceLocator.Instancia().Comunicaciones;
                var archivos = Archivos.SelectedFiles
                    .Select(file => creador.Crear(file.Path, destino));
                //Añadir al gestor
                ServiceLocator.Instancia().GestorTransferencias.InsertarTransferencias(
                    archivos.Cast<ITransferencia>().ToList()
                    );

                this.DeseleccionarTodos();
            }
        }

        /// <summary>
        /// Clears IsSelected on every selected entry with the selection handlers suspended, so
        /// neither HayArchivosSeleccionados nor _selectedFoldersCount is recomputed during the
        /// loop.
        /// </summary>
        private void DeseleccionarTodos()
        {
            this._suspenderPropertyChanged = true;
            foreach (var file in this.Archivos.SelectedFiles)
                file.IsSelected = false;
            this._suspenderPropertyChanged = false;
        }

        /// <summary>
        /// Método común de envío de archivos
        /// </summary>
        /// <param name="pathArchivos"></param>
        /// <param name="nombreDirectorio"></param>
        private void EnviarArchivos(IEnumerable<String> pathArchivos, String nombreDirectorio)
        {
            // Shared by every send path. It builds one send transfer per local path, targeting
            // nombreDirectorio: "" for the root, a folder path in EnviarArchivosADirectorios, and
            // a folder name in EnviarDirectorio and ProcesarDiferidos.
            var gestor = ServiceLocator.Instancia().GestorTransferencias;

            var creador = EnvioBuilder.Envio(_sistema, _tipoArchivo);
            creador.RepositorioSistemas = (ISistemasZsmRepository)ServiceLocator.Instancia().Comunicaciones;
            // Lazy until ToList below, so a lazy pathArchivos, such as the query in
            // ProcesarDiferidos, is enumerated at that point.
            var envios = pathArchivos.Select(path => creador.Crear(path, nombreDirectorio));

            gestor.InsertarTransferencias(
                envios.Cast<ITransferencia>().ToList()
                );
        }

        /// <summary>
        /// Para el caso base (carpeta audio por defecto)
        /// </summary>
        private void EnviarArchivosARaiz()
        {
            using (IModalWindow<IEnumerable<string>> win = UserDialogs.GetAudioFilesDialog())
            {
                win.Title = StringManager.GetString("gestorarchivos_opendlg_titulo");
                win.Show();

                // A false result aborts; otherwise the chosen files go to the root through
                // EnviarArchivos with an empty directory name.
                if (win.DialogResult == false)
                {
                    return;
                }

                //Enviar archivos
                EnviarArchivos(win.Data, "");
            }
        }

        /// <summary>
        /// Sends the audio files at the top level of a chosen local folder into a remote directory
        /// named after it. If that directory already exists, the files go straight there; otherwise
        /// the directory is requested and the files wait in _enviosDiferidos until it shows up in
        /// Archivos.
        /// </summary>
        private void EnviarDirectorio()
        {
            using (IModalWindow<String> win = UserDialogs.GetSelectFolderDialog())
            {
                win.Title = StringManager.GetString("gestorarchivos_bt_enviar_directorio");
                win.Show();

                if (win.DialogResult == false)
                {
                    return;
                }

                DirectoryInfo dirInfo = new DirectoryInfo(win.Data);
                String[] extensionesAudio = new String[] { 
                        ".mp3", ".wav", ".wma", ".ogg"
                    };
                // EnumerateFiles without options lists only the top level, so subfolders are
                // skipped. The extension is lowercased first, so "a.MP3" matches ".mp3".
                var archivos =
                    Directory.EnumerateFiles(win.Data).Where(entry => extensionesAudio.Contains(Path.GetExtension(entry).ToLower()));
                // A folder with no matching audio file ends silently, with no directory created.
                if (archivos.Count() == 0)
                {
                    return;
                }

                String nombreDirectorio = dirInfo.Name;

                //Comprobar si ya existe
                if (_sistema.LectorArchivos.DirectoriosMusicaFondo.Contains(nombreDirectorio))
                {
                    // Three outcomes: null (cancel) aborts the send, the same name merges into the
                    // existing directory, or a newly chosen name is used.
                    nombreDirectorio = this.ResolverConflictoNombreDirectorio(nombreDirectorio);
                    if (String.IsNullOrEmpty(nombreDirectorio))
                    {
                        return;
                    }
                }

                //Comenzar envío
                Boolean debeCrearDirectorio =
                    (!_sistema.LectorArchivos.DirectoriosMusicaFondo.Contains(nombreDirectorio));
                // The lock is held across the creation request and the Add, so a folder-added
                // notification that takes the same lock in ProcesarDiferidos on another thread
                // cannot run before the pending entry is recorded.
                lock (_enviosDiferidos)
                {
                    if (debeCrearDirectorio)
                    {
                        // A false return shows an error and queues nothing.
                        if (!_sistema.EscritorArchivos.CrearDirectorioMusicaFondo(nombreDirectorio))
                        {
                            UserDialogs.ShowInfoDialog(
                                StringManager.GetString("gestorarchivos_error_directorioenuso_titulo"),
                                StringManager.GetString("gestorarchivos_error_crear_directorio_texto"),
                                "error"
                                );
                            return;
                        }

                        //Agregar información a la cola de envíos pendientes
                        var diferido = new EnvioDiferido()
                        {
                            Directorio = nombreDirectorio,
                            PathsArchivos = archivos.ToList()
                        };
                        // ToList reads the directory listing now. Several deferred entries may
                        // share a name, and ProcesarDiferidos merges them.
                        _enviosDiferidos.Add(diferido);
                    }
                    else
                    {
                        // Reached when the user chose to reuse the existing directory, or when the
                        // new name already exists remotely.
                        EnviarArchivos(archivos, nombreDirectorio);
                    }
                }
            } //using
        }


        /// <summary>
        /// Returns null on cancel, the given name on yes, and on no whatever the text dialog
        /// returns, pre-filled with the next free numbered variant from AjustarNombreCanalNuevo.
        /// That value can itself be null or empty.
        /// </summary>
        private String ResolverConflictoNombreDirectorio(String nombreDirectorio)
        {
            using (IModalWindow<String> dialog =
                            UserDialogs.GetYesNoCancelDialog("asterisk"))
            {
                dialog.Title = StringManager.GetString("gestorarchivos_msg_enviar_carpeta_conflicto_titulo");
                dialog.Data = StringManager.GetString("gestorarchivos_msg_enviar_carpeta_conflicto_texto");
                dialog.Show();

                if (dialog.DialogResult == null)
                {
                    return null;
                }

                if (dialog.DialogResult == true)
                {
                    return nombreDirectorio;
                }

                //Pedir un nombre nuevo al usuario
                return this.PreguntarUsuarioNombreDirectorio(this.AjustarNombreCanalNuevo(nombreDirectorio));
            }
        }

        /// <summary>
        /// Null, virtual or read-only folders cannot be sent to, deleted or renamed.
        /// </summary>
        private Boolean EsDirectorioOperable(RemoteFolder folder)
        {
            return folder != null && !folder.IsVirtual && !folder.IsReadOnly;
        }

        #region Manejadores
        //Enviar archivos
        private void Folder_Added_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Filtrar evento
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            // Only Add actions reach here. Each newly added folder may release files that
            // EnviarDirectorio deferred under its name.
            foreach (var folder in e.NewItems.OfType<RemoteFolder>())
            {
                this.ProcesarDiferidos(folder);
            }
        }

        /// <summary>
        /// Wires selection tracking for entries added to Archivos or to any wired folder's Files,
        /// recursing into added folders. Other actions are ignored, so removed entries are not
        /// unwired here.
        /// </summary>
        private void Folder_Files_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Filtrar evento
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            WirePropertyChangedEvent(e.NewItems.OfType<RemoteEntry>());
        }

        private void EnviarArchivosADirectoriosSeleccionados()
        {
            EnviarArchivosADirectorios(Archivos.OfType<RemoteFolder>().Where(
                    folder => folder.IsSelected == true
                ));
        }

        /// <summary>
        /// Wraps the single command parameter so it follows the same path as a multi-folder send.
        /// </summary>
        private void InsertarEnDirectorio(RemoteFolder folder)
        {
            EnviarArchivosADirectorios(new RemoteFolder[] { folder });
        }

        /// <summary>
        /// Picks local audio files once and sends the same list to each target folder. When a
        /// message is playing, the user can cancel it first; declining the cancel sends nothing.
        /// </summary>
        private void EnviarArchivosADirectorios(IEnumerable<RemoteFolder> folders)
        {
            using (IModalWindow<IEnumerable<string>> win = UserDialogs.GetAudioFilesDialog())
            {
                String titulo;
                // With more than one folder the generic title is used; otherwise the title names
                // the first folder.
                if (folders.Count() > 1)
                    titulo = StringManager.GetString("userdialog_enviar_archivos_directorios_title");
                else
                    titulo = StringManager.GetString("userdialog_enviar_archivos_title_x", folders.First().Name);

                win.Title = titulo;
                
                win.Show();
                if (win.DialogResult == true)
                {
                    IEnumerable<String> pathArchivos = win.Data;

                    //Hay que comprobar si podemos forzar el cierre de un mensaje
                    if (this.HaySonandoMensajeZsm1040)
                    {
                        using (IModalWindow<String> okcancel = UserDialogs.GetOkCancelDialog("asterisk"))
                        {
                            okcancel.Title = StringManager.GetString("gestorarchivos_msg_cancelar_mensaje_1040_titulo");
                            okcancel.Data = StringManager.GetString("gestorarchivos_msg_cancelar_mensaje_1040_texto");
                            okcancel.Show();
                            if (okcancel.DialogResult == true)
                            {
                                //Esperar 3 segundos para enviar mensaje de borrado + esperar 
                                Task tarea =
                                    Task.Factory.StartNew(
                                        () =>
                                        {
                                            // Runs on a pool thread: the system is told to cancel
                                            // the event, then the thread waits three seconds
                                            // before the continuation below may start.
                                            _sistema.CancelaEvento();
                                            Thread.Sleep(3000);
                                        }
                                    );
                                // The sends and the deselection run only after the wait above, and
                                // only when the user accepted the cancel; on cancel nothing is
                                // sent. They run on the thread that ran the command, as the
                                // other path does.
                                tarea.ContinueWith(

                                    t =>
                                    {
                                        // folders is enumerated again here. For the
                                        // selected-folders command it is a lazy query, so it
                                        // reflects the selection at the moment this loop runs.
                                        foreach (var destino in folders.Select(d => d.Path))
                                        {
                                            EnviarArchivos(pathArchivos, destino);
                                        }
                                        this.DeseleccionarTodos();
                                    },
                                    TaskScheduler.FromCurrentSynchronizationContext()

                                    );
                            }
                        } //using
                    } //if(...)
                    else
                    {
                        // No message is playing, so the sends happen immediately, followed by
                        // deselection.
                        foreach (var destino in folders.Select(d => d.Path))
                        {
                            EnviarArchivos(pathArchivos, destino);
                        }
                        this.DeseleccionarTodos();
                    }
                } //if
            }
        }

        /// <summary>
        /// Sends, in one batch, every deferred path queued under this folder's name, then removes
        /// those entries. The order matters: pendientes is lazy and is only read inside
        /// EnviarArchivos, so removing first would leave nothing to send. With no matching entries,
        /// an empty batch is inserted.
        /// </summary>
        private void ProcesarDiferidos(RemoteFolder folder)
        {
            //Este lock *no debería ser estrictamente necesario*, pero lo ponemos por seguridad
            lock (_enviosDiferidos)
            {
                //Comprobar si hay diferidos pendientes de ejecutar
                var pendientes = _enviosDiferidos
                    //Buscamos en directorios esperando confirmación nuestra
                    .Where(item => item.Directorio == folder.Name)
                    //Miramos sus paths
                    .SelectMany(item => item.PathsArchivos, (item, p) => p);
                //Ejecutamos el envío
                EnviarArchivos(pendientes, folder.Name);

                //Eliminar elementos procesados
                _enviosDiferidos.RemoveAll(item => item.Directorio == folder.Name);
            }
        }

        /// <summary>
        /// Renames by name only when the dialog returns true and the text differs from the current
        /// name. The text is not trimmed, so "A " counts as different from "A".
        /// </summary>
        private void RenombrarDirectorio(RemoteFolder folder)
        {
            using (IModalWindow<string> dialog = UserDialogs.GetTextEntryDialog())
            {
                dialog.Title = StringManager.GetString("userdialog_renombrar_canal");
                dialog.Data = folder.Name;
                dialog.Show();

                if (dialog.DialogResult == true)
                {
                    // An unchanged name sends nothing and keeps the selection.
                    if (dialog.Data == folder.Name)
                    {
                        return;
                    }

                    _sistema.EscritorArchivos.RenombrarDirectorioMusicaFondo(folder.Name, dialog.Data);
                    DeseleccionarTodos();
                }
            }
        }
        #endregion
        #endregion

        #region Vincular eventos
        /// <summary>
        /// Reverses WirePropertyChangedEvent on the same shape: files lose the file handler, and
        /// folders lose the folder handler, their Files subscription and, recursively, their
        /// contents.
        /// </summary>
        private void UnwirePropertyChangedEvent(IEnumerable<RemoteEntry> entries)
        {
            foreach (var entry in entries)
            {
                if (entry is RemoteFile)
                {
                    entry.PropertyChanged -= this.Archivos_PropertyChanged;
                }
                else if (entry is RemoteFolder)
                {
                    RemoteFolder folder = (RemoteFolder)entry;
                    folder.PropertyChanged -= Directorios_PropertyChanged;
                    folder.Files.CollectionChanged -= this.Folder_Files_CollectionChanged;
                    UnwirePropertyChangedEvent(folder.Files);
                }
            }
        }

        /// <summary>
        /// Files get Archivos_PropertyChanged; folders get Directorios_PropertyChanged and a Files
        /// subscription, and their contents are wired recursively to any depth. Calling it twice on
        /// the same entries would attach duplicate handlers, which is why ViewIsAppearing unwires
        /// first.
        /// </summary>
        private void WirePropertyChangedEvent(IEnumerable<RemoteEntry> entries)
        {
            foreach (var entry in entries)
            {
                if (entry is RemoteFile)
                {
                    entry.PropertyChanged += this.Archivos_PropertyChanged;
                }
                else if (entry is RemoteFolder)
                {
                    RemoteFolder folder = (RemoteFolder)entry;
                    folder.PropertyChanged += Directorios_PropertyChanged;
                    folder.Files.CollectionChanged += this.Folder_Files_CollectionChanged;
                    WirePropertyChangedEvent(folder.Files);
                }
            }
        }
        #endregion

        /// <summary>
        /// A pending send: the remote directory name it waits for, and the local file paths
        /// captured when EnviarDirectorio queued it.
        /// </summary>
        private class EnvioDiferido
        {
            public String Directorio;
            public List<String> PathsArchivos = new List<string>();
        } //class
    }
}
