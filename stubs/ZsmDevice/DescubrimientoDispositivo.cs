// ZsmDevice stand-in (see Program.cs): its discovery side. Listens on UDP 127.0.0.1:<discovery port>,
// answers each scan (MireTro.AnuncioZsm without Dispositivo) with the device's DispositivoRedLocal
// (Escaneo) and, each time the device starts, announces itself (IniciadoAhora) to 127.0.0.1:<announce port>.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MireTro;

namespace ZsmDevice
{
    public class DescubrimientoDispositivo
    {
        readonly DispositivoZsm _dispositivo;
        readonly IPEndPoint _destinoAnuncios;
        readonly UdpClient _socket;

        /// <summary>
        /// Escucha los escaneos en puertoEscaneo (0: uno libre) y se anuncia al arrancar el
        /// dispositivo; se crea antes de su Start.
        /// </summary>
        public DescubrimientoDispositivo(DispositivoZsm dispositivo, int puertoEscaneo, int puertoAnuncios)
        {
            _dispositivo = dispositivo;
            _destinoAnuncios = new IPEndPoint(IPAddress.Loopback, puertoAnuncios);
            _socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, puertoEscaneo));
            _dispositivo.Iniciado += Anunciar;
            new Thread(Responder) { IsBackground = true, Name = "ZsmDevice descubrimiento" }.Start();
        }

        public int Puerto
        {
            get { return ((IPEndPoint)_socket.Client.LocalEndPoint).Port; }
        }

        public void Stop()
        {
            _dispositivo.Iniciado -= Anunciar;
            _socket.Close();
        }

        void Anunciar()
        {
            Enviar(RazonDescubrimiento.IniciadoAhora, _destinoAnuncios);
        }

        void Enviar(RazonDescubrimiento razon, IPEndPoint destino)
        {
            var datos = new AnuncioZsm { Razon = razon, Dispositivo = _dispositivo.DatosRed() }.Codificar();
            try
            {
                _socket.Send(datos, datos.Length, destino);
            }
            catch (SocketException)
            {
                // Nadie escucha los anuncios.
            }
        }

        void Responder()
        {
            while (true)
            {
                var remoto = new IPEndPoint(IPAddress.Any, 0);
                byte[] datos;
                try
                {
                    datos = _socket.Receive(ref remoto);
                }
                catch (SocketException)
                {
                    // Error ICMP de un anuncio sin nadie escuchando.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                var pregunta = AnuncioZsm.Decodificar(datos);
                if (pregunta != null && pregunta.Dispositivo == null)
                    Enviar(RazonDescubrimiento.Escaneo, remoto);
            }
        }
    }
}
