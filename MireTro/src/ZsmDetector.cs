using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MireTro
{
    /// <summary>
    /// Descubrimiento de sistemas ZSM en la red local por UDP (datagramas AnuncioZsm). Escanear
    /// envia la pregunta a la direccion y puerto de escaneo; cada sistema que contesta se avisa con
    /// RazonDescubrimiento.Escaneo. Los sistemas que arrancan se anuncian al puerto de anuncios y se
    /// avisan con IniciadoAhora. Los avisos llegan en el hilo de recepcion.
    /// Ajustes (appSettings del .config del programa): ZsmDetector.Direccion (127.0.0.1),
    /// ZsmDetector.PuertoEscaneo (40400) y ZsmDetector.PuertoAnuncios (40401).
    /// </summary>
    public class ZsmDetector : IZsmDetector
    {
        public const string AjusteDireccion = "ZsmDetector.Direccion";
        public const string AjustePuertoEscaneo = "ZsmDetector.PuertoEscaneo";
        public const string AjustePuertoAnuncios = "ZsmDetector.PuertoAnuncios";

        static readonly object _bloqueoInstancia = new object();
        static IDesconexionEventSource _fuenteDesconexion;
        static ZsmDetector _instancia;

        readonly List<DispositivoRedLocal> _sistemas = new List<DispositivoRedLocal>();
        readonly UdpClient _socket;
        readonly IPEndPoint _destinoEscaneo;

        /// <summary>
        /// Fija la fuente de desconexiones del detector; se llama antes de Instancia().
        /// </summary>
        public static void Configurar(IDesconexionEventSource fuenteDesconexion)
        {
            _fuenteDesconexion = fuenteDesconexion;
        }

        public static IZsmDetector Instancia()
        {
            lock (_bloqueoInstancia)
            {
                if (_instancia == null)
                {
                    var ajustes = ConfigurationManager.AppSettings;
                    var direccion = IPAddress.Parse(ajustes[AjusteDireccion] ?? "127.0.0.1");
                    var puertoEscaneo = int.Parse(ajustes[AjustePuertoEscaneo] ?? "40400");
                    var puertoAnuncios = int.Parse(ajustes[AjustePuertoAnuncios] ?? "40401");
                    _instancia = new ZsmDetector(_fuenteDesconexion, new IPEndPoint(direccion, puertoEscaneo), puertoAnuncios);
                }
                return _instancia;
            }
        }

        /// <summary>
        /// Escucha las respuestas y los anuncios en puertoAnuncios (0: uno libre) y escanea en
        /// destinoEscaneo.
        /// </summary>
        public ZsmDetector(IDesconexionEventSource fuenteDesconexion, IPEndPoint destinoEscaneo, int puertoAnuncios)
        {
            _destinoEscaneo = destinoEscaneo;
            _socket = new UdpClient(new IPEndPoint(IPAddress.Any, puertoAnuncios)) { EnableBroadcast = true };
            if (fuenteDesconexion != null)
                fuenteDesconexion.SistemaDesconectado += FuenteDesconexion_SistemaDesconectado;
            new Thread(Recibir) { IsBackground = true, Name = "ZsmDetector" }.Start();
        }

        public event DispositivoDescubiertoEventHandler DispositivoDescubierto;

        /// <summary>
        /// Los sistemas vistos, con los datos de su ultima respuesta o anuncio.
        /// </summary>
        public IList<DispositivoRedLocal> Sistemas
        {
            get { lock (_sistemas) return _sistemas.ToList(); }
        }

        public DispositivoRedLocal DispositivoPorMac(string mac)
        {
            lock (_sistemas) return _sistemas.FirstOrDefault(d => string.Equals(d.Mac, mac, StringComparison.OrdinalIgnoreCase));
        }

        public DispositivoRedLocal DispositivoPorIp(string ip)
        {
            lock (_sistemas) return _sistemas.FirstOrDefault(d => d.IP == ip);
        }

        public void Escanear()
        {
            var pregunta = new AnuncioZsm { Razon = RazonDescubrimiento.Escaneo }.Codificar();
            _socket.Send(pregunta, pregunta.Length, _destinoEscaneo);
        }

        void Recibir()
        {
            while (true)
            {
                byte[] datos;
                try
                {
                    var remoto = new IPEndPoint(IPAddress.Any, 0);
                    datos = _socket.Receive(ref remoto);
                }
                catch (SocketException)
                {
                    // Un puerto de escaneo sin nadie escuchando devuelve un error ICMP; se sigue.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                var anuncio = AnuncioZsm.Decodificar(datos);
                if (anuncio == null || anuncio.Dispositivo == null) continue;
                lock (_sistemas)
                {
                    _sistemas.RemoveAll(d => string.Equals(d.Mac, anuncio.Dispositivo.Mac, StringComparison.OrdinalIgnoreCase));
                    _sistemas.Add(anuncio.Dispositivo);
                }
                DispositivoDescubierto?.Invoke(this, new DispositivoDescubiertoEventArgs(anuncio.Dispositivo, anuncio.Razon));
            }
        }

        /// <summary>
        /// Un sistema que pierde la conexion se olvida hasta que vuelva a contestar o anunciarse.
        /// </summary>
        void FuenteDesconexion_SistemaDesconectado(object sender, SistemaZsmEventArgs e)
        {
            var mac = e.SistemaZsm.MAC;
            lock (_sistemas) _sistemas.RemoveAll(d => string.Equals(d.Mac, mac, StringComparison.OrdinalIgnoreCase));
        }
    }
}
