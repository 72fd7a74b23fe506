using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// Descubrimiento (ZsmDetector) del sistema simulado y conexion de un acceso autodetectado con
    /// lo que el descubrimiento vio.
    /// </summary>
    public class DescubrimientoZsmTests : IDisposable
    {
        const string Nombre = "ZSM-RED";
        const string Password = "clave";

        readonly string _dir = Path.Combine(Path.GetTempPath(), "zsm-" + Guid.NewGuid().ToString("N"));
        readonly DispositivoZsm _dispositivo;
        readonly DescubrimientoDispositivo _descubrimiento;
        readonly ZsmDetector _detector;
        readonly List<DispositivoDescubiertoEventArgs> _vistos = new List<DispositivoDescubiertoEventArgs>();
        readonly ZsmComunicaciones _comunicaciones = new ZsmComunicaciones();

        public DescubrimientoZsmTests()
        {
            var libre = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var puertoAnuncios = ((IPEndPoint)libre.Client.LocalEndPoint).Port;
            libre.Close();

            _dispositivo = new DispositivoZsm(0, _dir, Nombre, Password);
            _descubrimiento = new DescubrimientoDispositivo(_dispositivo, 0, puertoAnuncios);
            _detector = new ZsmDetector(_comunicaciones, new IPEndPoint(IPAddress.Loopback, _descubrimiento.Puerto), puertoAnuncios);
            _detector.DispositivoDescubierto += (s, e) => { lock (_vistos) _vistos.Add(e); };
            _dispositivo.Start();
        }

        public void Dispose()
        {
            foreach (var sistema in _comunicaciones) sistema.DesconectaCliente();
            _descubrimiento.Stop();
            _dispositivo.Stop();
            Directory.Delete(_dir, true);
        }

        static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado");
                Thread.Sleep(20);
            }
        }

        DispositivoDescubiertoEventArgs Visto(RazonDescubrimiento razon)
        {
            lock (_vistos) return _vistos.Find(e => e.Razon == razon);
        }

        [Fact]
        public void ElArranqueSeAnunciaYElEscaneoEncuentraAlSistema()
        {
            Esperar(() => Visto(RazonDescubrimiento.IniciadoAhora) != null);
            _detector.Escanear();
            Esperar(() => Visto(RazonDescubrimiento.Escaneo) != null);

            var encontrado = Visto(RazonDescubrimiento.Escaneo).Dispositivo;
            Assert.Equal(Nombre, encontrado.NombreRed);
            Assert.Equal("127.0.0.1", encontrado.IP);
            Assert.Equal(_dispositivo.Puerto, encontrado.PuertoComunicaciones);
            Assert.Equal(TipoDispositivo.Zsm1050, encontrado.Tipo);
            Assert.Matches("^[0-9A-F]{12}$", encontrado.Mac);
            Assert.Same(encontrado, Assert.Single(_detector.Sistemas));
        }

        [Fact]
        public void ElLanzadorAutodetectadoConectaConLaDireccionDescubiertaParaSuMac()
        {
            _detector.Escanear();
            Esperar(() => _detector.Sistemas.Count == 1);
            var mac = _detector.Sistemas[0].Mac;
            var datos = new ZsmDataSet(_dir);
            var conocido = AnadirAutodetectado(datos, mac);
            var desconocido = AnadirAutodetectado(datos, "0200000000AA");
            var factoria = new LanzadorConexionZsmFactory(datos, new DescubrimientoPrueba(_detector));

            int? ok = null, error = null;
            var sistemaDesconocido = _comunicaciones.CrearSistema((short)desconocido["id"]);
            var lanzador = factoria.LanzadorParaSistema((short)desconocido["id"]);
            lanzador.AccionError = id => error = id;
            lanzador.Conectar(sistemaDesconocido);
            Esperar(() => error.HasValue);
            Assert.Equal(sistemaDesconocido.ID, error);

            var sistema = _comunicaciones.CrearSistema((short)conocido["id"]);
            lanzador = factoria.LanzadorParaSistema((short)conocido["id"]);
            lanzador.AccionOk = id => ok = id;
            lanzador.Conectar(sistema);
            Esperar(() => ok.HasValue);
            Assert.Equal(sistema.ID, ok);
            Assert.Equal(EstadoConexion.Conectado, sistema.Estado);
            Assert.Equal("127.0.0.1", sistema.IP);
            // La MAC descubierta es la que el sistema da al sincronizarse.
            Esperar(() => sistema.Sincronizado);
            Assert.Equal(mac, sistema.MAC);
        }

        /// <summary>
        /// Acceso autodetectado cuyo puerto (0) y nombre de red guardados no sirven para conectar.
        /// </summary>
        static DataRow AnadirAutodetectado(ZsmDataSet datos, string mac)
        {
            var fila = datos.Tables["sistemas"].NewRow();
            fila["nombre"] = mac; fila["ip"] = "127.0.0.1"; fila["usuario"] = "otro"; fila["password"] = Password;
            fila["mac"] = mac; fila["autodetectado"] = true; fila["tiempo_respuesta"] = (short)5;
            datos.Tables["sistemas"].Rows.Add(fila);
            return fila;
        }

        /// <summary>
        /// El servicio de descubrimiento que ve el lanzador, sobre el detector.
        /// </summary>
        class DescubrimientoPrueba : IDiscoveryService
        {
            readonly IZsmDetector _detector;

            public DescubrimientoPrueba(IZsmDetector detector) { _detector = detector; }

            public object RootSync { get; set; }
            public IList<DispositivoRedLocal> Sistemas { get { return _detector.Sistemas; } }
            public DispositivoRedLocal DispositivoPorMac(string mac) { return _detector.DispositivoPorMac(mac); }
            public DispositivoRedLocal DispositivoPorIp(string ip) { return _detector.DispositivoPorIp(ip); }
            public void Escanear() { _detector.Escanear(); }
            public event DispositivoDescubiertoEventHandler DispositivoDescubierto { add { } remove { } }
            public event DispositivoDescubiertoEventHandler GuardandoDispositivoLocal { add { } remove { } }
            public event DispositivoDescubiertoEventHandler SistemaLocalIniciado { add { } remove { } }
        }
    }
}
