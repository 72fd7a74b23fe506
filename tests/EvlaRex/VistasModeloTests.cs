using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Models;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Services;
using EvlaRex.Components.ViewModels;
using EvlaRex.Components.ViewModels.Exportacion;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;
using CargarAlarmas = EvlaRex.Components.ViewModels.Exportacion.CargarDatos.AlarmasViewModel;
using GuardarAlarmas = EvlaRex.Components.ViewModels.Exportacion.GuardarDatos.AlarmasViewModel;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// Los dialogos de usuario del programa (ProgramaFixture) contestados por la prueba (los de
    /// verdad son ventanas modales) mientras dura la clase.
    /// </summary>
    public class VistasModeloFixture : IDisposable
    {
        public readonly Dialogos Dialogos = new Dialogos();
        readonly System.Collections.IDictionary _ioc = (System.Collections.IDictionary)typeof(ServiceLocator).GetField("_ioc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ServiceLocator.Instancia());
        readonly object _dialogosPrograma;

        public VistasModeloFixture()
        {
            _dialogosPrograma = _ioc[typeof(IUserDialogsService)];
            _ioc[typeof(IUserDialogsService)] = Dialogos;
        }

        public void Dispose()
        {
            _ioc[typeof(IUserDialogsService)] = _dialogosPrograma;
        }

        /// <summary>
        /// Ejecuta la acción con los diálogos de verdad del programa.
        /// </summary>
        public void ConDialogosDelPrograma(Action accion)
        {
            _ioc[typeof(IUserDialogsService)] = _dialogosPrograma;
            try { accion(); }
            finally { _ioc[typeof(IUserDialogsService)] = Dialogos; }
        }
    }

    public class Dialogos : IUserDialogsService
    {
        public string Archivo, Carpeta;
        public IEnumerable<string> Archivos;
        public readonly List<string> Avisos = new List<string>();

        public class Ventana<T> : IModalWindow<T>, IModalWindow
        {
            public Action<Ventana<T>> AlMostrar;
            public string Title { get; set; }
            public T Data { get; set; }
            object IModalWindow.Data { get { return Data; } set { Data = (T)value; } }
            public bool? DialogResult { get; set; }
            public void Show() { AlMostrar?.Invoke(this); }
            public void Dispose() { }
        }

        Ventana<T> Con<T>(T dato) { return new Ventana<T> { Data = dato, DialogResult = dato != null }; }
        Ventana<string> Aviso() { return new Ventana<string> { DialogResult = true, AlMostrar = v => Avisos.Add(v.Data) }; }

        public IModalWindow GetOpenFileDialog(string title, string filter) { return Con(Archivo); }
        public IModalWindow<string> GetTextEntryDialog() { return Con(Carpeta); }
        public IModalWindow<IEnumerable<string>> GetSelectFilesDialog(string filter, bool multiselect = false) { return Con(Archivos); }
        public IModalWindow<string> GetOkCancelDialog(string icon) { return Aviso(); }
        public IModalWindow<string> GetYesNoDialog(string icon) { return Aviso(); }
        public IModalWindow<string> GetSelectFolderDialog() { return Con(Carpeta); }
        public IModalWindow<IEnumerable<string>> GetAudioFilesDialog() { return Con(Archivos); }
        public IModalWindow<string> GetInfoDialog(string icon) { return Aviso(); }
        public IModalWindow<IZsm> GetSelectZsm(Func<IZsm, bool> filterFunc = null) { return Con<IZsm>(null); }
        public IModalWindow<DispositivoRedLocal> GetSelectZsmLanDialog() { return Con<DispositivoRedLocal>(null); }
        public IModalWindow<string> GetYesNoCancelDialog(string icon) { return Aviso(); }
        public void ShowInfoDialog(string title, string text, string icon) { Avisos.Add(text); }
    }

    /// <summary>
    /// Las vistas modelo de las pantallas WPF (que no corren en Mono) conducidas como las vistas:
    /// propiedades y comandos, contra sistemas simulados en proceso.
    /// </summary>
    [Collection("WinForms")]
    public class VistasModeloTests : IClassFixture<VistasModeloFixture>, IDisposable
    {
        const string Nombre = "ZSM-PRUEBA", Password = "clave";
        readonly VistasModeloFixture _f;
        readonly ProgramaFixture _programa;
        readonly List<DispositivoZsm> _dispositivos = new List<DispositivoZsm>();
        readonly List<string> _carpetas = new List<string>();
        string _carpetaDispositivo;

        public VistasModeloTests(VistasModeloFixture f, ProgramaFixture programa)
        {
            _f = f;
            _programa = programa;
        }

        string Carpeta(params string[] archivos)
        {
            var carpeta = Path.Combine(_programa.Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            foreach (var archivo in archivos)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(carpeta, archivo)));
                File.WriteAllBytes(Path.Combine(carpeta, archivo), new byte[3000]);
            }
            _carpetas.Add(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Un sistema simulado con los archivos dados ("mensajes/x.mp3", "bgm/jazz/y.mp3"...), conectado.
        /// </summary>
        Wzsm1040 Conectar(int id, TipoDispositivo tipo, params string[] archivos)
        {
            _carpetaDispositivo = Carpeta(archivos);
            var dispositivo = new DispositivoZsm(0, _carpetaDispositivo, Nombre, Password, tipo);
            dispositivo.Start();
            _dispositivos.Add(dispositivo);
            var sistema = _programa.Comunicaciones.CrearSistema(id);
            Esperar(() => sistema.ConectaServidor("127.0.0.1", (short)dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        static void Esperar(Func<bool> condicion, string que = "")
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado " + que);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Deja como actual el aviso con ese texto, si lo hay.
        /// </summary>
        static bool Aviso(INotificationSource avisos, string texto)
        {
            for (int i = 0; i < avisos.Count; i++, avisos.Next())
                if (avisos.Current.Text == texto) return true;
            return false;
        }

        public void Dispose()
        {
            _programa.EnUI(() =>
            {
                _programa.Vaciar();
                foreach (var dispositivo in _dispositivos) dispositivo.Stop();
            });
        }

        [Fact]
        public void AccesoCreadoYEditadoDesdeSuVistaModelo()
        {
            _programa.EnUI(() =>
            {
                var repo = ServiceLocator.Resolve<IAccesosRepository>();
                var nuevo = new DatosAccesoViewModel();
                CloseRequest? cierre = null;
                nuevo.CloseRequested += (s, e) => cierre = e.Request;
                nuevo.CrearNuevo();
                nuevo.Nombre = "Recepcion";
                nuevo.DireccionIP = "127.0.0.1";
                nuevo.PuertoControl = 4100;
                nuevo.Usuario = "ZSM1";
                nuevo.ZonasViewModel.NombresZonas = new[] { "Hall", "Patio" };
                nuevo.AceptarCommand.Execute(null);
                Assert.Equal(CloseRequest.Accept, cierre);

                var acceso = repo.AccesoPorNombre("Recepcion");
                Assert.Equal("127.0.0.1", acceso.IP);
                Assert.Equal(4100, acceso.PuertoControl);
                Assert.Equal("Patio", ServiceLocator.Resolve<INameProvider>().ZoneName((short)acceso.ID, 2));

                var edicion = new DatosAccesoViewModel();
                edicion.EditarAcceso(acceso.ID);
                Assert.Equal("Recepcion", edicion.Nombre);
                Assert.Equal("Hall", edicion.ZonasViewModel.NombresZonas[0]);
                edicion.Nombre = "Entrada";
                edicion.AceptarCommand.Execute(null);
                var leido = new ZsmDataSet(_programa.Dir);
                leido.LeeXml();
                Assert.Equal("Entrada", Convert.ToString(leido.SistemaPorId((short)acceso.ID)["nombre"]));

                // Un nombre ya usado no se guarda: aviso y la ventana sigue abierta.
                var repetido = new DatosAccesoViewModel();
                cierre = null;
                repetido.CloseRequested += (s, e) => cierre = e.Request;
                repetido.CrearNuevo();
                repetido.Nombre = "Entrada";
                repetido.DireccionIP = "127.0.0.2";
                repetido.Usuario = "ZSM1";
                var avisos = _f.Dialogos.Avisos.Count;
                repetido.AceptarCommand.Execute(null);
                Assert.Null(cierre);
                Assert.Equal(avisos + 1, _f.Dialogos.Avisos.Count);
                Assert.Single(repo.Accesos, a => a.Nombre == "Entrada");
            });
        }

        /// <summary>
        /// Un acceso ZSM1040, el tipo que ya tiene una vista modelo nueva, se edita y acepta
        /// sin perder sus nombres de zona.
        /// </summary>
        [Fact]
        public void Acceso1040EditadoConservaSusNombresDeZona()
        {
            _programa.EnUI(() =>
            {
                var nuevo = new DatosAccesoViewModel();
                nuevo.CrearNuevo();
                nuevo.Nombre = "Almacen";
                nuevo.DireccionIP = "127.0.0.1";
                nuevo.Usuario = "ZSM1";
                nuevo.TipoSeleccionado = TipoDispositivo.Zsm1040;
                nuevo.ZonasViewModel.NombresZonas = new[] { "Muelle", "Oficina" };
                nuevo.AceptarCommand.Execute(null);
                var acceso = ServiceLocator.Resolve<IAccesosRepository>().AccesoPorNombre("Almacen");

                var edicion = new DatosAccesoViewModel();
                edicion.EditarAcceso(acceso.ID);
                edicion.AceptarCommand.Execute(null);
                Assert.Equal("Oficina", ServiceLocator.Resolve<INameProvider>().ZoneName((short)acceso.ID, 2));
            });
        }

        [Fact]
        public void GestorDeArchivosListaElSistemaDescargaYEnviaPorLaCola()
        {
            _programa.EnUI(() =>
            {
                var sistema = Conectar(1, TipoDispositivo.Zsm1050, "mensajes/aviso.mp3", "bgm/jazz/tema.mp3");
                var gestor = new GestorArchivosViewModel(sistema);
                Assert.Equal(3, gestor.Items.Count);
                gestor.ViewIsAppearing();
                var mensajes = gestor.Items.OfType<ArchivosBaseTabItemViewModel>().Single(t => t.Name == "Mensajes");
                var bgm = gestor.Items.OfType<ArchivosBgmTabViewModel>().Single();
                var jazz = Assert.IsType<RemoteFolder>(Assert.Single(bgm.Archivos));
                Assert.Equal("/jazz/tema.mp3", Assert.Single(jazz.Files).Path);

                var aviso = Assert.IsType<RemoteFile>(Assert.Single(mensajes.Archivos));
                Assert.False(mensajes.DescargarArchivosCommand.CanExecute(null));
                aviso.IsSelected = true;
                Assert.True(mensajes.DescargarArchivosCommand.CanExecute(null));
                _f.Dialogos.Carpeta = Carpeta();
                mensajes.DescargarArchivosCommand.Execute(null);
                Assert.False(aviso.IsSelected);
                Esperar(() => File.Exists(Path.Combine(_f.Dialogos.Carpeta, "aviso.mp3")));

                // Enviar a la carpeta marcada: la entrada aparece con su transferencia y se queda sin ella al terminar.
                var local = Carpeta("nuevo.mp3");
                _f.Dialogos.Archivos = new[] { Path.Combine(local, "nuevo.mp3") };
                Assert.False(bgm.EnviarArchivosCommand.CanExecute(null));
                jazz.IsSelected = true;
                bgm.EnviarArchivosCommand.Execute(null);
                Esperar(() => sistema.LectorArchivos.ArchivosMusicaFondo.Any(a => a.Nombre == "nuevo.mp3"));
                Esperar(() => jazz.Files.OfType<RemoteFile>().Any(a => a.Name == "nuevo.mp3" && a.TransferenciaActual == null));
                Assert.Equal(2, jazz.Files.Count);
                gestor.ViewIsDisappearing();
            });
        }

        /// <summary>
        /// Copiar archivos a otro sistema ofrece los otros 1050 conectados, no el de origen,
        /// y la copia llega al elegido.
        /// </summary>
        [Fact]
        public void CopiaDeArchivosOfreceLosOtrosSistemasYLlegaAlElegido()
        {
            _programa.EnUI(() =>
            {
                var origen = Conectar(1, TipoDispositivo.Zsm1050, "mensajes/aviso.mp3");
                var destino = Conectar(2, TipoDispositivo.Zsm1050);
                var carpetaDestino = _carpetaDispositivo;
                var gestor = new GestorArchivosViewModel(origen);
                gestor.ViewIsAppearing();
                var mensajes = gestor.Items.OfType<ArchivosBaseTabItemViewModel>().Single(t => t.Name == "Mensajes");
                Assert.IsType<RemoteFile>(Assert.Single(mensajes.Archivos)).IsSelected = true;
                int[] ofrecidos = null;
                _f.ConDialogosDelPrograma(() => Zsm1040Tests.ConVentana<global::EvlaRex.Components.Views.SeleccionarZsmDialog>(() => mensajes.CopiarArchivosCommand.Execute(null), v =>
                {
                    var lista = v.Controls.OfType<ListBox>().Single();
                    ofrecidos = lista.Items.Cast<IZsm>().Select(z => z.Id).ToArray();
                    lista.SelectedIndex = 0;
                    v.AcceptButton.PerformClick();
                }));
                Assert.Equal(new[] { destino.ID }, ofrecidos);
                Esperar(() => File.Exists(Path.Combine(carpetaDestino, "mensajes", "aviso.mp3")), "copia");
                gestor.ViewIsDisappearing();
            });
        }

        [Fact]
        public void ListaDeTransferenciasMuestraLasEncoladasCancelaYLimpia()
        {
            _programa.EnUI(() =>
            {
                var sistema = Conectar(1, TipoDispositivo.Zsm1050);
                var lista = new ListaTransferenciasViewModel();
                lista.ViewIsAppearing();
                Assert.False(lista.HayTransferencias);

                var local = Carpeta("uno.mp3", "dos.mp3");
                var envio = EnvioBuilder.Envio(sistema, TipoArchivo.Mensaje);
                envio.RepositorioSistemas = _programa.Comunicaciones;
                var uno = envio.Crear(Path.Combine(local, "uno.mp3"));
                var dos = envio.Crear(Path.Combine(local, "dos.mp3"));
                dos.Pausar();
                // Un elemento del panel de transferencias que deja de mostrar la suya se queda vacío.
                using (var panelItem = new global::EvlaRex.Components.UI.TransferenciasPanelItem { Transferencia = dos }) panelItem.Transferencia = null;
                ServiceLocator.Resolve<IGestorTransferencias>().InsertarTransferencias(new ITransferencia[] { uno, dos });

                Assert.True(lista.HayTransferencias);
                Assert.Equal(new[] { "uno.mp3", "dos.mp3" }, lista.Transferencias.Select(t => t.Descripcion));
                var item = lista.Transferencias[1];
                Assert.Equal(global::EvlaRex.Components.Models.TipoTransferencia.Envio, item.Transferencia.Tipo);
                Assert.True(lista.ReanudarTodoCommand.CanExecute(null));
                var parar = item.Acciones.Single(a => a.Icon == "fa-close").Command;
                Assert.True(parar.CanExecute(null));
                parar.Execute(null);
                Assert.Equal(global::MireTro.EstadoTransferencia.Cancelada, item.Transferencia.Estado);
                Assert.False(parar.CanExecute(null));

                Esperar(() => uno.Estado == global::MireTro.EstadoTransferencia.Terminada);
                Assert.True(lista.LimpiarCommand.CanExecute(null));
                lista.LimpiarCommand.Execute(null);
                Assert.Empty(lista.Transferencias);
                Assert.True(lista.NoHayTransferencias);
                lista.ViewIsDisappearing();
            });
        }

        [Fact]
        public void ExportaDeUnSistemaEImportaEnOtroPorLosAsistentes()
        {
            _programa.EnUI(() =>
            {
                var origen = Conectar(100, TipoDispositivo.Zsm1050, "alarmas/sirena.mp3", "mensajes/aviso.mp3");
                var sirena = origen.LectorArchivos.ArchivosAlarma.Single();
                var guardada = new ZsmAsyncHelper(origen).GuardarAlarmaAsync(new Alarma { Sensor = 1, HayAlarma = true, Prioridad = 2, Modo = ModoAlarma.Pulso, AudioActivo = true, IDArchivo = (short)sirena.IdArchivo });
                Esperar(() => guardada.IsCompleted, "alarma");
                Assert.True(guardada.Result);

                // Exportar: marcar la alarma marca su audio; el paquete se descarga y se guarda donde diga el usuario.
                var guardar = new GuardarDatosDeDispositivoViewModel(origen);
                guardar.ViewIsAppearing();
                var alarmas = guardar.ResumenViewModel.Secciones.OfType<GuardarAlarmas>().Single();
                var archivosAlarma = guardar.ResumenViewModel.Secciones.OfType<SeleccionArchivosViewModel>().Single(s => s.Items.Any(a => a.Nombre == "sirena.mp3"));
                Assert.False(guardar.AceptarCommand.CanExecute(null));
                alarmas.Items.Single().Seleccionado = true;
                var audio = archivosAlarma.Items.Single();
                Assert.True(audio.Seleccionado && audio.SoloLectura);
                Assert.True(guardar.DebeDescargarArchivos);
                var paquete = Path.Combine(Carpeta(), "datos.zsx");
                _f.Dialogos.Archivo = paquete;
                guardar.AceptarCommand.Execute(null);
                var avisos = ServiceLocator.Resolve<INotificationSource>();
                Esperar(() => Aviso(avisos, "packingservice_notificacion_guardar"), "descarga");
                avisos.CommitCurrent(NotificationButton.Save);
                Esperar(() => Aviso(avisos, "packingservice_notificacion_completado"), "paquete");
                guardar.ViewIsDisappearing();
                var lector = new PackageFileReader(paquete);
                lector.Inicializar();
                Assert.Equal(new[] { "sirena.mp3" }, lector.ArchivosAlarmas);

                // Sólo un mensaje con su propio audio (no aleatorio): el audio también se descarga al paquete.
                avisos.CommitCurrent(NotificationButton.Ignore);
                var conMensaje = Path.Combine(Carpeta(), "mensaje.zsx");
                ServiceLocator.Resolve<IPackingService>().Empaquetar(new PackingData { IdSistema = origen.ID, Mensajes = new IMensajeProgramado[] { new MensajeCompactable { Nombre = "Aviso", Audio = "aviso.mp3", Zonas = new bool[16], Reles = new bool[4] } }, PathDestino = conMensaje });
                Esperar(() => Aviso(avisos, "packingservice_notificacion_completado"), "paquete del mensaje");
                var lectorMensaje = new PackageFileReader(conMensaje);
                lectorMensaje.Inicializar();
                Assert.Equal(new[] { "aviso.mp3" }, lectorMensaje.ArchivosMensajes);

                // Importar en otro sistema: el paquete se elige, la alarma se asigna al sensor 3 y arrastra su audio.
                var acceso = new AccesoInfo { Nombre = "Destino", IP = "127.0.0.1", PuertoControl = 1, Usuario = "ZSM1", Password = Password, TiempoEspera = 50, Tipo = TipoDispositivo.Zsm1050 };
                ServiceLocator.Resolve<IAccesosRepository>().Crear(acceso);
                var destino = Conectar(acceso.ID, TipoDispositivo.Zsm1050);
                var cargar = new CargarDatosDeDispositivoViewModel();
                cargar.SelectDevice(destino);
                Assert.NotEqual("_NO_DEVICES_", cargar.Title);
                // Elegido otra vez, ya elegido: sus entradas no se repiten.
                var elegidas = cargar.DispositivosSeleccionados.Count();
                cargar.SelectDevice(destino);
                Assert.Equal(elegidas, cargar.DispositivosSeleccionados.Count());
                _f.Dialogos.Archivos = new[] { paquete };
                ((global::EvlaRex.Components.ViewModels.Exportacion.CargarDatos.PrincipalViewModel)cargar.CurrentPage).SeleccionarArchivoCommand.Execute(null);
                Esperar(() => cargar.ResumenViewModel != null && !cargar.Cargando, "lectura");
                var sensores = (CargarAlarmas)cargar.ResumenViewModel.Secciones.Single(s => s is CargarAlarmas);
                var sensor3 = (global::EvlaRex.Components.ViewModels.Exportacion.CargarDatos.AsignacionSensorViewModel)sensores.Asignaciones[2];
                sensor3.ConfiguracionSeleccionada = sensor3.Configuraciones[1];
                var audioImportado = cargar.ResumenViewModel.Secciones.OfType<SeleccionArchivosViewModel>().Single(s => s.Items.Any(a => a.Nombre == "sirena.mp3")).Items.Single();
                Assert.True(audioImportado.Seleccionado && audioImportado.SoloLectura);
                // Otra lista de alarmas deja el sensor sin asignar y suelta el audio que arrastraba.
                var configuraciones = sensores.Configuraciones;
                sensores.Configuraciones = new IAlarma[0];
                Assert.False(audioImportado.SoloLectura);
                sensores.Configuraciones = configuraciones;
                sensor3.ConfiguracionSeleccionada = sensor3.Configuraciones[1];
                Assert.True(cargar.AceptarCommand.CanExecute(null));
                // La subida entra en la cola de transferencias en el hilo de la interfaz, que la muestra.
                var hilos = new List<Thread>();
                NotifyCollectionChangedEventHandler alCambiarCola = (s, e) => { lock (hilos) hilos.Add(Thread.CurrentThread); };
                var cola = ServiceLocator.Resolve<IGestorTransferencias>().Transferencias;
                cola.CollectionChanged += alCambiarCola;
                cargar.AceptarCommand.Execute(null);
                Esperar(() => destino.Alarmas[2].HayAlarma && destino.LectorArchivos.ArchivosAlarma.Any(a => a.Nombre == "sirena.mp3"));
                cola.CollectionChanged -= alCambiarCola;
                Assert.Equal(new[] { Thread.CurrentThread }, hilos.Distinct());
                cargar.TryClose();
                // Cerrado el asistente, la desconexión del sistema ya no le llega.
                var desconectado = false;
                destino.SincronizadoChanged += (s, e) => desconectado = true;
                destino.DesconectaCliente();
                Esperar(() => desconectado);
                Assert.Equal(elegidas, cargar.DispositivosSeleccionados.Count());
            });
        }

        [Fact]
        public void TeclaAsignadaAUnaCarpetaYLiberada()
        {
            _programa.EnUI(() =>
            {
                // Sin ViewIsAppearing: su refresco pasa por el Dispatcher de WPF, que Mono no trae.
                var sistema = Conectar(1, TipoDispositivo.Zsm1000, "bgm/jazz/tema.mp3");
                var jazz = new AsignacionTeclasViewModel("ZSM", sistema.LectorArchivos, sistema.ControlBotones).Asignaciones.Single(a => a.Title == "jazz");
                Assert.Empty(jazz.Items);
                jazz.AvailableItems.Single(t => t.Numero == 3).Action.Execute(null);
                Esperar(() => sistema.ControlBotones.Asignaciones.Any(b => b.Numero == 2 && b.Nombre == "jazz" && b.Medio == MedioAsignado.Canal));

                jazz = new AsignacionTeclasViewModel("ZSM", sistema.LectorArchivos, sistema.ControlBotones).Asignaciones.Single(a => a.Title == "jazz");
                Assert.Equal(3, jazz.Items.Single().Numero);
                jazz.Items.Single().Action.Execute(null);
                Esperar(() => sistema.ControlBotones.Asignaciones.Single(b => b.Numero == 2).Medio == MedioAsignado.NoAsignado);
            });
        }

        /// <summary>
        /// Una enumeración en un idioma sin conjunción propia (alemán) usa la de los recursos neutros.
        /// </summary>
        [Fact]
        public void EnumeracionEnOtroIdiomaUsaLaConjuncionDeLosRecursos()
        {
            var cultura = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.Equal("A, B y C", new[] { "A", "B", "C" }.EnumeracionHumana()); }
            finally { Thread.CurrentThread.CurrentUICulture = cultura; }
        }

        [Fact]
        public void FormateoDeFabricaDesdeLaListaDeFormateadores()
        {
            _programa.EnUI(() =>
            {
                var sistema = Conectar(1, TipoDispositivo.Zsm1050, "mensajes/aviso.mp3");
                var lista = new ListaFormateadoresViewModel();
                lista.ViewIsAppearing();
                Assert.True(lista.HayDispositivos);
                var formateador = lista.Items.Single();
                // El botón del formateo de usuario se entera, como el de fábrica, de que ya no puede usarse.
                var avisosUsuario = 0;
                formateador.FormatearModoUsuarioCommand.CanExecuteChanged += (s, e) => avisosUsuario++;
                formateador.FormatearModoFabricaCommand.Execute(null);
                Assert.False(formateador.FormatearModoUsuarioCommand.CanExecute(null));
                Assert.NotEqual(0, avisosUsuario);
                Assert.True(formateador.FormateandoAhora || formateador.Reiniciando);
                Esperar(() => formateador.Reiniciando);
                Assert.False(formateador.FormatearModoFabricaCommand.CanExecute(null));
                Esperar(() => !Directory.Exists(Path.Combine(_carpetaDispositivo, "mensajes")));
                lista.ViewIsDisappearing();
            });
        }
    }
}
