using System;
using System.IO;
using System.Linq;
using System.Threading;
using MireTro;
using Xunit;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// Archivos de audio y firmware enviados al sistema, y las transferencias de MireTro que los
    /// mueven.
    /// </summary>
    public class ArchivosZsmTests : PruebaZsm
    {
        static byte[] Datos(int longitud)
        {
            var datos = new byte[longitud];
            new Random(longitud).NextBytes(datos);
            return datos;
        }

        [Fact]
        public void ArchivoEnviadoListadoDescargadoYBorrado()
        {
            var sistema = Conectar(1, Dispositivo(CarpetaNueva()));
            int completadas = 0;
            sistema.TransferenciaCompletada += (s, e) => completadas++;
            var local = CarpetaNueva();
            var datos = Datos(80000);
            File.WriteAllBytes(Path.Combine(local, "tema.mp3"), datos);

            Assert.True(sistema.EscritorArchivos.CrearDirectorioMusicaFondo("jazz"));
            Esperar(() => sistema.LectorArchivos.DirectoriosMusicaFondo.Contains("jazz"));
            Assert.True(sistema.EnviarArchivoAudio(Path.Combine(local, "tema.mp3"), "jazz", TipoArchivo.MusicaFondo));
            Esperar(() => completadas == 1 && sistema.LectorArchivos.ArchivosMusicaFondo.Any(a => a.Uri.LocalPath == "/jazz/tema.mp3"));

            var bajado = Path.Combine(local, "bajado.mp3");
            Assert.True(sistema.DescargarArchivoAudio(bajado, "tema.mp3", "jazz", TipoArchivo.MusicaFondo));
            Esperar(() => completadas == 2);
            Assert.Equal(datos, File.ReadAllBytes(bajado));

            RazonFalloBorrado razon = RazonFalloBorrado.BorradoOk;
            sistema.EscritorArchivos.FalloBorradoDirectorio += (s, e) => razon = e.Razon;
            Assert.False(sistema.EscritorArchivos.BorrarDirectorioMusicaFondo("jazz"));
            Assert.Equal(RazonFalloBorrado.EnUso, razon);
            Assert.True(sistema.EscritorArchivos.BorrarArchivo("/jazz/tema.mp3", TipoArchivo.MusicaFondo));
            Esperar(() => sistema.LectorArchivos.ArchivosMusicaFondo.Count == 0);

            bool fallada = false;
            sistema.TransferenciaFallada += (s, e) => fallada = true;
            Assert.True(sistema.DescargarArchivoAudio(bajado, "tema.mp3", "jazz", TipoArchivo.MusicaFondo));
            Esperar(() => fallada);
            Assert.Equal(EstadoConexion.Conectado, sistema.Estado);
        }

        [Fact]
        public void ActualizacionEnviadaYVersionNuevaTrasElReinicio()
        {
            var dispositivo = Dispositivo(CarpetaNueva());
            var sistema = Conectar(1, dispositivo);
            bool enviada = false, fallada = false;
            sistema.ActualizacionEnviada += (s, e) => enviada = true;
            sistema.ActualizacionFallada += (s, e) => fallada = true;
            var local = CarpetaNueva();
            File.WriteAllBytes(Path.Combine(local, "otro.upd"), Datos(100));
            File.WriteAllBytes(Path.Combine(local, "ZSM123_45.upd"), Datos(70000));

            Assert.True(sistema.EnviarActualizacion(Path.Combine(local, "otro.upd")));
            Esperar(() => fallada);
            Assert.Equal(EstadoActualizacion.ErrorEnvio, sistema.EstadoActualizacion.Estado);

            Assert.True(sistema.EnviarActualizacion(Path.Combine(local, "ZSM123_45.upd")));
            Esperar(() => enviada && sistema.Estado == EstadoConexion.Desconectado);
            Assert.True(sistema.Actualizando);
            Esperar(() => sistema.Reconectar());
            Esperar(() => sistema.Sincronizado && !sistema.Actualizando);
            Assert.Equal(new Version(123, 45), sistema.Version);
        }

        [Fact]
        public void DescargaEnvioYCopiaLleganAlFinal()
        {
            var carpetaA = CarpetaNueva();
            Directory.CreateDirectory(Path.Combine(carpetaA, "bgm", "rock"));
            var datos = Datos(50000);
            File.WriteAllBytes(Path.Combine(carpetaA, "bgm", "rock", "pista.mp3"), datos);
            var a = Conectar(1, Dispositivo(carpetaA));
            var carpetaB = CarpetaNueva();
            var b = Conectar(2, Dispositivo(carpetaB));
            var local = CarpetaNueva();

            var descarga = DescargaBuilder.Descarga(a, TipoArchivo.MusicaFondo);
            descarga.RepositorioSistemas = Comunicaciones;
            var descargaArchivo = descarga.Crear("/rock/pista.mp3", local);
            // Cancelada en la espera antes de empezar, una descarga (o un lote) no se hace y sigue cancelada.
            var lote = new DescargaLoteBuilder { RepositorioSistemas = Comunicaciones };
            lote.AddCarpetaMusica("rock");
            var destinoLote = CarpetaNueva();
            var descargaLote = lote.Crear(1, destinoLote);
            descargaArchivo.Iniciar();
            descargaLote.Iniciar();
            descargaArchivo.Cancelar();
            descargaLote.Cancelar();
            Thread.Sleep(1500);
            Assert.Equal(EstadoTransferencia.Cancelada, descargaArchivo.Estado);
            Assert.Equal(EstadoTransferencia.Cancelada, descargaLote.Estado);
            Assert.False(File.Exists(Path.Combine(local, "pista.mp3")));
            Assert.False(File.Exists(Path.Combine(destinoLote, "bgm", "rock", "pista.mp3")));
            descargaArchivo.Reanudar();
            descargaArchivo.Iniciar();
            Esperar(() => descargaArchivo.Estado == EstadoTransferencia.Terminada);
            Assert.Equal(datos, File.ReadAllBytes(Path.Combine(local, "pista.mp3")));

            var envioBuilder = EnvioBuilder.EnvioMensajes(b);
            envioBuilder.RepositorioSistemas = Comunicaciones;
            var envio = envioBuilder.Crear(Path.Combine(local, "pista.mp3"));
            envio.Iniciar();
            Esperar(() => envio.Estado == EstadoTransferencia.Terminada);
            Esperar(() => b.LectorArchivos.ArchivosMensaje.Any(x => x.Nombre == "pista.mp3"));

            var copia = CopiaArchivoBuilder.CopiarArchivo(TipoArchivo.MusicaFondo).Desde(1).En(2);
            copia.Repositorio = Comunicaciones;
            var copiaArchivo = copia.Crear("/rock/pista.mp3");
            bool descargada = false;
            copiaArchivo.EstadoChanged += (s, e) => descargada |= copiaArchivo.Estado == EstadoTransferencia.Pendiente;
            copiaArchivo.Iniciar();
            Esperar(() => descargada);
            copiaArchivo.Iniciar();
            Esperar(() => copiaArchivo.Estado == EstadoTransferencia.Terminada);
            Esperar(() => b.LectorArchivos.ArchivosMusicaFondo.Any(x => x.Uri.LocalPath == "/rock/pista.mp3"));
            Assert.Equal(datos, File.ReadAllBytes(Path.Combine(carpetaB, "bgm", "rock", "pista.mp3")));
        }
    }
}
