using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using EvlaRex.Components.Timing;
using GalbeNor;
using MireTro;
using Xunit;

namespace SYVITO.Tests.EvlaRex
{
    // En la coleccion de las ventanas: ServiceLocator es uno para todo el proceso (ProgramaFixture).
    [Collection("WinForms")]
    public class ServiciosTests : IDisposable
    {
        private readonly ProgramaFixture _f;

        public ServiciosTests(ProgramaFixture f) { _f = f; }

        public void Dispose() { _f.EnUI(_f.Vaciar); }

        static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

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
