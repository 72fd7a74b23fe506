using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// La cola de transferencias (GestorTransferencias) con envios y descargas de un sistema simulado.
    /// </summary>
    public class GestorTransferenciasTests : PruebaZsm
    {
        readonly string _local;
        readonly DispositivoZsm _dispositivo;

        public GestorTransferenciasTests()
        {
            _local = CarpetaNueva();
            var carpeta = CarpetaNueva();
            Directory.CreateDirectory(Path.Combine(carpeta, "mensajes"));
            File.WriteAllBytes(Path.Combine(carpeta, "mensajes", "previo.mp3"), new byte[50000]);
            _dispositivo = Dispositivo(carpeta);
        }

        string ArchivoLocal(string nombre)
        {
            var path = Path.Combine(_local, nombre);
            File.WriteAllBytes(path, new byte[70000]);
            return path;
        }

        [Fact]
        public void DosEnviosYUnaDescargaDeUnSistemaVanEnOrdenYLaCanceladaNoSeHace()
        {
            var sistema = Conectar(3, _dispositivo);
            var gestor = new GestorTransferencias(Comunicaciones, new UpdateLoader(Comunicaciones, new ActualizacionCheckerFactory()));
            var iniciadas = new List<ITransferencia>();
            var terminadas = new List<ITransferencia>();
            var canceladas = new List<ITransferencia>();
            bool aLaVez = false;
            gestor.TransferenciaIniciada += e => { lock (iniciadas) { aLaVez |= iniciadas.Except(terminadas).Any(); iniciadas.Add(e.Transferencia); } };
            gestor.TransferenciaTerminada += e => { lock (iniciadas) terminadas.Add(e.Transferencia); };
            gestor.TransferenciaCancelada += e => canceladas.Add(e.Transferencia);

            var envios = EnvioBuilder.EnvioMensajes(sistema);
            envios.RepositorioSistemas = Comunicaciones;
            var descargas = DescargaBuilder.Descarga(sistema, TipoArchivo.Mensaje);
            descargas.RepositorioSistemas = Comunicaciones;
            var cola = new List<ITransferencia>
            {
                envios.Crear(ArchivoLocal("uno.mp3")),
                envios.Crear(ArchivoLocal("cancelado.mp3")),
                envios.Crear(ArchivoLocal("dos.mp3")),
                descargas.Crear("/previo.mp3", _local),
            };
            gestor.InsertarTransferencias(cola);
            Assert.True(gestor.CancelarTransferencia(cola[1].Id));

            Esperar(() => { lock (iniciadas) return terminadas.Count == 3; });
            Assert.Equal(new[] { cola[0], cola[2], cola[3] }, iniciadas);
            Assert.Equal(iniciadas, terminadas);
            Assert.False(aLaVez);
            Assert.All(iniciadas, t => Assert.Equal(EstadoTransferencia.Terminada, t.Estado));
            Assert.Equal(EstadoTransferencia.Cancelada, Assert.Single(canceladas).Estado);
            Esperar(() => sistema.LectorArchivos.ArchivosMensaje.Count == 3);
            Assert.Equal(new[] { "dos.mp3", "previo.mp3", "uno.mp3" }, sistema.LectorArchivos.ArchivosMensaje.Select(a => a.Nombre).OrderBy(n => n));
            Assert.Equal(50000, new FileInfo(Path.Combine(_local, "previo.mp3")).Length);

            gestor.LimpiarCola();
            Assert.Empty(gestor.Transferencias);
        }

        [Fact]
        public void UnaActualizacionEsperaALaTransferenciaEnCursoYLaColaAlSistemaActualizado()
        {
            var sistema = Conectar(4, _dispositivo);
            var actualizador = new UpdateLoader(Comunicaciones, new ActualizacionCheckerFactory());
            var gestor = new GestorTransferencias(Comunicaciones, actualizador);
            bool enviada = false;
            sistema.ActualizacionEnviada += (s, e) => enviada = true;
            var envios = EnvioBuilder.EnvioMensajes(sistema);
            envios.RepositorioSistemas = Comunicaciones;
            var antes = envios.Crear(ArchivoLocal("antes.mp3"));
            var despues = envios.Crear(ArchivoLocal("despues.mp3"));

            gestor.InsertarTransferencias(new[] { antes, despues });
            Assert.Equal(EstadoTransferencia.Iniciada, antes.Estado);
            actualizador.ActualizarSistema(4, ArchivoLocal("ZSM123_45.upd"));
            Assert.False(actualizador.EstaActualizando(4));

            // Acabado el envio en curso pasa la actualizacion; el siguiente espera a que el sistema
            // vuelva actualizado.
            Esperar(() => enviada);
            Assert.Equal(EstadoTransferencia.Terminada, antes.Estado);
            Assert.Equal(EstadoTransferencia.Pendiente, despues.Estado);
            Esperar(() => sistema.Estado == EstadoConexion.Desconectado);
            Assert.True(sistema.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => despues.Estado == EstadoTransferencia.Terminada);
            Assert.Equal(new Version(123, 45), sistema.Version);
        }
    }
}
