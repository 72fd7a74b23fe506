using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.ErrorHandling;
using EvlaRex.Components.Logging.Legacy;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Models;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Services;
using EvlaRex.Components.Timing;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests.EvlaRex
{
    // En la coleccion de las ventanas: ServiceLocator es uno para todo el proceso (ProgramaFixture).
    [Collection("WinForms")]
    public class ServiciosTests : IDisposable
    {
        private readonly ProgramaFixture _f;

        public ServiciosTests(ProgramaFixture f) { _f = f; }

        public void Dispose() { _f.EnUI(_f.Vaciar); }

        [Fact]
        public void ResuelveLoQueRegistraAlInicio()
        {
            _f.EnUI(() =>
            {
                Assert.NotNull(ServiceLocator.Resolve<INameProvider>());
                Assert.NotNull(ServiceLocator.Resolve<INotificationSource>());
                Assert.NotNull(ServiceLocator.Resolve<IPackingService>());
                Assert.NotNull(ServiceLocator.Resolve<IUnpackingService>());
                Assert.NotNull(ServiceLocator.Resolve<IDiscoveryService>());
                Assert.NotNull(ServiceLocator.Resolve<IGruposRepository>());
                Assert.NotNull(ServiceLocator.Resolve<IMensajesDirectosRepository>());
                Assert.NotNull(ServiceLocator.Resolve<IAccesosRepository>());
                Assert.NotNull(ServiceLocator.Resolve<IMessageMediator>());
                Assert.NotNull(ServiceLocator.Resolve<IUpdateScanner>());
                Assert.NotNull(ServiceLocator.Resolve<IControlAcceso>());
                Assert.NotNull(ServiceLocator.Resolve<ILanzadorConexionZsmFactory>());
                Assert.NotNull(ServiceLocator.Resolve<global::EvlaRex.Components.Logging.ISimpleLoggerFactory>());
                var checker = ServiceLocator.Resolve<IUpdatesChecker>();
                Assert.Same(checker, ServiceLocator.Resolve<IUpdatesChecker>());
                Assert.Equal(UpdateCheckResult.Ok, checker.Check(new Version(2, 0), new Version(1, 0)).Result);
            });
        }

        [Fact]
        public void AccesoCreadoEditadoYBorradoQuedaGuardado()
        {
            _f.EnUI(() =>
            {
                var repo = ServiceLocator.Resolve<IAccesosRepository>();
                var acceso = new AccesoInfo { Nombre = "Recepcion", IP = "127.0.0.1", PuertoControl = 1000, Usuario = "ZSM1", Password = "clave", TiempoEspera = 50, Tipo = TipoDispositivo.Zsm1050 };
                repo.Crear(acceso);
                Assert.Equal("Recepcion", new ZsmDataSetLeido(_f.Dir).Nombre(acceso.ID));

                acceso.Nombre = "Entrada";
                repo.Actualizar(acceso);
                Assert.Equal("Entrada", repo.AccesoPorId(acceso.ID).Nombre);
                Assert.Equal("Entrada", new ZsmDataSetLeido(_f.Dir).Nombre(acceso.ID));

                repo.Borrar(acceso.ID);
                Assert.Null(repo.AccesoPorNombre("Entrada"));
                Assert.Null(new ZsmDataSetLeido(_f.Dir).Nombre(acceso.ID));
                Assert.Throws<ArgumentException>(() => repo.Borrar(acceso.ID));
            });
        }

        [Fact]
        public void ExportaAlarmasYMensajesAUnPaqueteQueSeLeeDeVuelta()
        {
            _f.EnUI(() =>
            {
                var destino = Path.Combine(_f.Dir, "datos.zsx");
                var alarma = new AlarmaCompactable { NumeroSensor = 2, Prioridad = 3, Activada = true, Modo = ModoAlarma.Pulso, EsDuracionAudio = true, DuracionAlarma = TimeSpan.FromSeconds(5), Reles = new bool[4], Zonas = new[] { true, false, true, false } };
                var mensaje = new MensajeCompactable { Nombre = "Apertura", Prioridad = 2, EsAudioAleatorio = true, HoraInicio = DateTime.Today.AddHours(9), DiasSemana = DaysOfWeek.Monday | DaysOfWeek.Friday, Zonas = new bool[16], Reles = new bool[4] };

                // Sin audios no hace falta descargar nada del dispositivo: la cadena escribe el paquete y notifica.
                ServiceLocator.Resolve<IPackingService>().Empaquetar(new PackingData { IdSistema = 1, Alarmas = new IAlarma[] { alarma }, PathDestino = destino });
                var notificaciones = ServiceLocator.Resolve<INotificationSource>();
                Esperar(() => File.Exists(destino) && notificaciones.Count > 0 && notificaciones.Current.Text == "packingservice_notificacion_completado");
                notificaciones.CommitCurrent(NotificationButton.Ignore);
                var builder = new PackageFileBuilder();
                builder.AddAlarma(alarma);
                builder.AddMensaje(mensaje);
                var conMensajes = Path.Combine(_f.Dir, "mensajes.zsx");
                using (var stream = new FileStream(conMensajes, FileMode.Create))
                    builder.Crear(stream);

                Assert.Single(new PackageFileReaderLeido(destino).Alarmas);
                var lector = new PackageFileReader(conMensajes);
                lector.Inicializar();
                var leida = Assert.Single(lector.Alarmas);
                Assert.Equal(TipoAlarma.PulsoPorDuracionPista, leida.Tipo);
                Assert.Equal(2, leida.NumeroSensor);
                Assert.Equal(alarma.Zonas, leida.Zonas);
                var leido = Assert.Single(lector.Mensajes);
                Assert.Equal("Apertura", leido.Nombre);
                Assert.Equal(DaysOfWeek.Monday | DaysOfWeek.Friday, leido.DiasSemana);
                Assert.Empty(lector.ArchivosAlarmas);
                Assert.Throws<FileNotFoundException>(() => ServiceLocator.Resolve<IUnpackingService>().CargarEnSistema(new UnpackingData(new[] { 1 }, destino + ".no")));
            });
        }

        /// <summary>
        /// Un sistema de la red local que no está en los datos da el aviso de sistema nuevo, y
        /// "crear conexión" en el aviso pide guardarlo (la ventana principal abre CrearAccesoDesdeLan).
        /// </summary>
        [Fact]
        public void SistemaNuevoEnLaRedAvisaYCrearConexionPideGuardarlo()
        {
            _f.EnUI(() =>
            {
                var libre = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
                var puertoAnuncios = ((IPEndPoint)libre.Client.LocalEndPoint).Port;
                libre.Close();
                var carpeta = Path.Combine(_f.Dir, "red");
                Directory.CreateDirectory(carpeta);
                var dispositivo = new DispositivoZsm(0, carpeta, "ZSM-RED", "clave");
                var descubrimiento = new DescubrimientoDispositivo(dispositivo, 0, puertoAnuncios);
                try
                {
                    // Como lo crea ServiceLocator, con el detector en puertos libres; la ventana
                    // principal es su RootSync (con su handle creado, para Invoke).
                    var detector = new ZsmDetector(ServiceLocator.Resolve<IDesconexionEventSource>(), new IPEndPoint(IPAddress.Loopback, descubrimiento.Puerto), puertoAnuncios);
                    var servicio = new DiscoveryService(detector, ServiceLocator.Resolve<INotificationService>(), new SistemasDataProvider(_f.Datos.Tables["sistemas"]));
                    servicio.RootSync = _f.Principal;
                    Assert.NotEqual(IntPtr.Zero, _f.Principal.Handle);
                    DispositivoDescubiertoEventArgs guardando = null;
                    servicio.GuardandoDispositivoLocal += (s, e) => guardando = e;

                    var avisos = ServiceLocator.Resolve<INotificationSource>();
                    int antes = avisos.Count;
                    dispositivo.Start();
                    // El aviso se busca entre los que haya, como con la flecha del panel.
                    Esperar(() =>
                    {
                        if (avisos.Count > antes && !(avisos.Current.Arguments is DispositivoDescubiertoEventArgs)) avisos.Next();
                        return avisos.Count > antes && avisos.Current.Arguments is DispositivoDescubiertoEventArgs;
                    });
                    Assert.Equal(NotificationButton.CreateConnection | NotificationButton.Ignore, avisos.Current.Buttons);
                    Assert.Equal(dispositivo.DatosRed().Mac, ((DispositivoDescubiertoEventArgs)avisos.Current.Arguments).Dispositivo.Mac);

                    avisos.CommitCurrent(NotificationButton.CreateConnection);
                    Assert.Equal(dispositivo.DatosRed().Mac, guardando.Dispositivo.Mac);
                    Assert.Equal("127.0.0.1", guardando.Dispositivo.IP);
                    Assert.Equal(antes, avisos.Count);
                }
                finally
                {
                    descubrimiento.Stop();
                    dispositivo.Stop();
                }
            });
        }

        /// <summary>
        /// El registro de actividad, creado como en Program.Main y activo por sistema con
        /// rotación diaria, escribe la conexión de un sistema en su archivo de Logs.
        /// </summary>
        [Fact]
        public void SistemaQueConectaQuedaEnSuRegistroDeActividad()
        {
            _f.EnUI(() =>
            {
                var nombre = "ZSM-LOG-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                var carpeta = Path.Combine(_f.Dir, "log");
                Directory.CreateDirectory(carpeta);
                var dispositivo = new DispositivoZsm(0, carpeta, nombre, "clave");
                dispositivo.Start();
                var archivo = Path.Combine(ZsmDataSet.DefaultDataDir, "Logs", nombre + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                _f.Datos.SetFlag(ZsmDataFlags.LogActivo, true);
                _f.Datos.SetFlag(ZsmDataFlags.LogFrecuencia0, true);
                var registro = new ZsmLog(_f.Comunicaciones, _f.Datos, false);
                registro.RecargarDatos();
                try
                {
                    DataRow fila = _f.Datos.Tables["sistemas"].NewRow();
                    fila["nombre"] = nombre; fila["ip"] = "127.0.0.1"; fila["puerto_control"] = (short)dispositivo.Puerto;
                    fila["usuario"] = nombre; fila["password"] = "clave";
                    _f.Datos.Tables["sistemas"].Rows.Add(fila);
                    Wzsm1040 sistema = _f.Comunicaciones.CrearSistema((short)fila["id"]);
                    Assert.True(sistema.ConectaServidor("127.0.0.1", (short)dispositivo.Puerto, nombre, "clave", 5));

                    Esperar(() => File.Exists(archivo) && File.ReadAllText(archivo).Contains(nombre + "\tCONE"));
                }
                finally
                {
                    registro.Cerrar();
                    _f.Datos.SetFlag(ZsmDataFlags.LogActivo, false);
                    _f.Datos.SetFlag(ZsmDataFlags.LogFrecuencia0, false);
                    _f.Vaciar();
                    dispositivo.Stop();
                    File.Delete(archivo);
                }
            });
        }

        /// <summary>
        /// Con el manejo de errores que registra Program.Main, una excepción no controlada
        /// en una ventana muestra el informe; guardarlo escribe el .err e "intentar continuar" deja
        /// seguir al programa.
        /// </summary>
        [Fact]
        public void ExcepcionNoControladaMuestraElInformeQueSeGuardaYSeContinua()
        {
            _f.EnUI(() =>
            {
                ErrorManager.Initializar();
                ErrorManager.RegistrarAplicacionActual();
                // El diálogo de Mono vuelve al Escritorio cuando su última carpeta ya no existe, y
                // avisa en una ventana modal si tampoco existe el Escritorio.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                var informe = Path.Combine(_f.Dir, "informe");
                string mostrado = null;
                bool continuado = false;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var vista = Application.OpenForms.OfType<EnvioInformeView>().FirstOrDefault(v => v.Visible);
                    if (vista == null) return;
                    timer.Stop();
                    mostrado = vista.TextoInforme;
                    // El diálogo de guardar (el de Mono): nombre sin extensión y Guardar.
                    var guardar = new System.Windows.Forms.Timer { Interval = 50 };
                    guardar.Tick += (o, a) =>
                    {
                        var dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                        if (dialogo == null) return;
                        guardar.Stop();
                        dialogo.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = informe;
                        ((Button)dialogo.AcceptButton).PerformClick();
                    };
                    guardar.Start();
                    ((Button)vista.Controls.Find("_btGuardarInforme", true).Single()).PerformClick();
                    guardar.Dispose();
                    ((Button)vista.Controls.Find("_btIntentarContinuar", true).Single()).PerformClick();
                    continuado = true;
                };
                bool fallado = false;
                using (var ventana = new Form())
                {
                    ventana.Paint += (s, e) =>
                    {
                        if (fallado) return;
                        fallado = true;
                        throw new InvalidOperationException("fallo de prueba");
                    };
                    timer.Start();
                    ventana.Show();
                    Esperar(() => continuado);
                    timer.Dispose();

                    Assert.Contains("fallo de prueba", mostrado);
                    var guardado = File.ReadAllText(informe + ".err");
                    Assert.Contains("Type: System.InvalidOperationException", guardado);
                    Assert.Contains("Message: fallo de prueba", guardado);
                    // Continuar no cierra el programa: la ventana sigue abierta.
                    Assert.Contains(ventana, Application.OpenForms.Cast<Form>());
                }
            });
        }

        private class PackageFileReaderLeido : PackageFileReader
        {
            public PackageFileReaderLeido(string path) : base(path) { Inicializar(); }
        }

        private class ZsmDataSetLeido
        {
            private readonly ZsmDataSet _ds;
            public ZsmDataSetLeido(string dir) { _ds = new ZsmDataSet(dir); _ds.LeeXml(); }
            public string Nombre(int id) => _ds.Tables["sistemas"].Select("id=" + id).Select(r => (string)r["nombre"]).FirstOrDefault();
        }
    }

    public class ControlAccesoTests
    {
        private class Ticks : ITickSource
        {
            public Action Accion;
            public void Start(int periodoMs, Action accion) { Accion = accion; }
        }

        private class Pregunta : IMetodoAutentificacion
        {
            public string Respuesta; public int Veces;
            public Resultado<string> AutentificarPassword(string titulo, string descripcion)
            {
                Veces++;
                return Respuesta == null ? Resultado.CrearCancelado<string>() : Resultado.Crear(Respuesta);
            }
        }

        [Fact]
        public void PidePasswordTrasExpirarYMantieneLaSesion()
        {
            var ticks = new Ticks();
            var pregunta = new Pregunta();
            var control = new ControlAcceso(ticks, pregunta);
            control.ConfigurarPassword("1234");
            Assert.True(control.Autentificar());
            Assert.Equal(0, pregunta.Veces);

            for (int i = 0; i < 60; i++) ticks.Accion();
            Assert.False(control.EsSuper());

            Assert.False(control.Autentificar());
            pregunta.Respuesta = "mala";
            Assert.False(control.Autentificar());
            pregunta.Respuesta = "1234";
            Assert.True(control.Autentificar());
            Assert.Equal(3, pregunta.Veces);

            for (int i = 0; i < 59; i++) ticks.Accion();
            Assert.True(control.Super);
            for (int i = 0; i < 59; i++) ticks.Accion();
            Assert.True(control.EsSuper());
        }
    }
}
