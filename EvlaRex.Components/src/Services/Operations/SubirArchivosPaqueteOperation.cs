using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MireTro;
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.Notifications;

namespace EvlaRex.Components.Services.Operations
{
    /// <summary>
    /// Paso de la carga de un paquete que sube al sistema los audios que usan las alarmas y mensajes
    /// elegidos, los archivos sueltos y las carpetas de música de fondo (creándolas si faltan), antes
    /// de que se escriban alarmas y mensajes que los nombran.
    /// </summary>
    public class SubirArchivosPaqueteOperation : UnpackingOperation
    {
        private static readonly TimeSpan EsperaDirectorio = TimeSpan.FromSeconds(30);

        private readonly string _directorioTrabajo = Path.Combine(Path.GetTempPath(), "zsmgo", "unpacking");
        private readonly List<ITransferencia> _pendientes = new List<ITransferencia>();
        private bool _fallido;

        private string TempPath => Path.Combine(_directorioTrabajo, $"z{IdSistema}");

        protected override void OnCanceled()
        {
            LimpiarDirectorioTemporal();
        }

        protected override void OnStarted()
        {
            var data = Arguments.Data;
            var lector = new PackageFileReader(data.Path);
            var audiosAlarmas = data.Alarmas.Where(a => a.UsaAudio).Select(a => a.Audio)
                .Concat(data.ArchivosAlarmasExtras).Distinct().Where(lector.ExisteAudioAlarma).ToArray();
            var audiosMensajes = data.Mensajes.Where(m => !m.EsAudioAleatorio && !string.IsNullOrEmpty(m.Audio)).Select(m => m.Audio)
                .Concat(data.ArchivosMensajesExtras).Distinct().Where(lector.ExisteAudioMensaje).ToArray();
            var carpetas = data.CarpetasMusicaFondo.Distinct().ToArray();

            if (audiosAlarmas.Length == 0 && audiosMensajes.Length == 0 && carpetas.Length == 0)
            {
                RaiseCompletedAndNext();
                return;
            }

            Notification notificacion = CrearNotificacionIgnorable();
            notificacion.Text = StringManager.GetString("unpackingservice_notificacion_subiendoarchivos");
            ActualizarNotificacionActual(notificacion);

            // Las subidas se ponen en cola en el hilo que empezó el paso (el de la interfaz), como
            // las demás colas de envíos.
            Task.Factory.StartNew(() => SubirArchivos(lector, audiosAlarmas, audiosMensajes, carpetas))
                .ContinueWith(t =>
                {
                    if (t.IsFaulted || t.Result == null)
                        Fallar();
                    else
                        ServiceLocator.Resolve<IGestorTransferencias>().InsertarTransferencias(t.Result);
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Extrae y prepara las subidas; devuelve null si no se pudo preparar alguna.
        /// </summary>
        private List<ITransferencia> SubirArchivos(PackageFileReader lector, string[] audiosAlarmas, string[] audiosMensajes, string[] carpetas)
        {
            LimpiarDirectorioTemporal();
            var sistema = Repository.SistemaPorID(IdSistema);
            if (sistema == null)
                return null;

            var transferencias = new List<ITransferencia>();

            var envioAlarmas = EnvioBuilder.EnvioAlarmas(sistema);
            envioAlarmas.RepositorioSistemas = Repository;
            foreach (var audio in audiosAlarmas)
            {
                var destino = Path.Combine(TempPath, "alarmas", audio);
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                lector.ExtraerAudioAlarma(audio, destino);
                transferencias.Add(envioAlarmas.Crear(destino));
            }

            var envioMensajes = EnvioBuilder.EnvioMensajes(sistema);
            envioMensajes.RepositorioSistemas = Repository;
            foreach (var audio in audiosMensajes)
            {
                var destino = Path.Combine(TempPath, "mensajes", audio);
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                lector.ExtraerAudioMensaje(audio, destino);
                transferencias.Add(envioMensajes.Crear(destino));
            }

            var envioMusica = EnvioBuilder.EnvioMusicaFondo(sistema);
            envioMusica.RepositorioSistemas = Repository;
            foreach (var carpeta in carpetas)
            {
                var carpetaLocal = Path.Combine(TempPath, "bgm", carpeta);
                lector.ExtraerCarpetaMusicaFondo(carpeta, Path.Combine(TempPath, "bgm"));
                var carpetaRemota = AsegurarCarpetaRemota(sistema.EscritorArchivos, carpeta);
                if (carpetaRemota == null)
                    return null;
                foreach (var archivo in Directory.GetFiles(carpetaLocal))
                    transferencias.Add(envioMusica.Crear(archivo, carpetaRemota));
            }

            lock (_pendientes)
                _pendientes.AddRange(transferencias);
            foreach (var transferencia in transferencias)
                transferencia.EstadoChanged += Transferencia_EstadoChanged;

            return transferencias;
        }

        /// <summary>
        /// Devuelve el nombre de la carpeta en el sistema, creándola y esperando a que se anuncie si no
        /// existe; null si no se pudo crear.
        /// </summary>
        private static string AsegurarCarpetaRemota(ILectorEscritorArchivos escritor, string carpeta)
        {
            var existente = escritor.DirectoriosMusicaFondo.FirstOrDefault(d => string.Equals(d, carpeta, StringComparison.OrdinalIgnoreCase));
            if (existente != null)
                return existente;

            using (var creada = new ManualResetEvent(false))
            {
                EventHandler<DirectorioRemotoEventArgs> onCreado = (s, e) =>
                {
                    if (string.Equals(e.Directorio, carpeta, StringComparison.OrdinalIgnoreCase))
                        creada.Set();
                };
                escritor.DirectorioCreado += onCreado;
                try
                {
                    if (!escritor.CrearDirectorioMusicaFondo(carpeta) || !creada.WaitOne(EsperaDirectorio))
                        return null;
                }
                finally
                {
                    escritor.DirectorioCreado -= onCreado;
                }
            }
            return carpeta;
        }

        private void Transferencia_EstadoChanged(object sender, EventArgs e)
        {
            var transferencia = (ITransferencia)sender;
            bool terminadas;
            lock (_pendientes)
            {
                if (_fallido || !_pendientes.Contains(transferencia))
                    return;

                if (transferencia.Estado == EstadoTransferencia.Error || transferencia.Estado == EstadoTransferencia.Cancelada)
                {
                    _fallido = true;
                }
                else if (transferencia.Estado == EstadoTransferencia.Terminada)
                {
                    transferencia.EstadoChanged -= Transferencia_EstadoChanged;
                    _pendientes.Remove(transferencia);
                }
                else
                {
                    return;
                }
                terminadas = _pendientes.Count == 0;
            }

            if (_fallido)
            {
                Fallar();
                return;
            }
            if (terminadas)
            {
                LimpiarDirectorioTemporal();
                RaiseCompletedAndNext();
            }
        }

        private void Fallar()
        {
            lock (_pendientes)
            {
                foreach (var transferencia in _pendientes)
                    transferencia.EstadoChanged -= Transferencia_EstadoChanged;
                _pendientes.Clear();
            }
            Notification notificacion = CrearNotificacionIgnorable();
            notificacion.Text = StringManager.GetString("unpackingservice_notificacion_error_subida");
            ActualizarNotificacionActual(notificacion);
            LimpiarDirectorioTemporal();
            RaiseFailed();
        }

        private void LimpiarDirectorioTemporal()
        {
            if (Directory.Exists(TempPath))
                Directory.Delete(TempPath, true);
        }
    }
}
