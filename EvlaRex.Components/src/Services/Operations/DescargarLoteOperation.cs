/*
 * Downloads from the system the audio files and music folders that the packing data needs into a
 * temporary folder for each system, as one step of a packing chain. OnStarted wipes that folder
 * once per instance. It then either moves on at once when nothing needs downloading, or builds a
 * batch with DescargaLoteBuilder, stores the batch folder in Arguments.PathDescarga and queues the
 * batch with the transfer manager. The EstadoChanged handler advances the chain when the batch
 * ends. On cancellation or error it shows a Yes/Cancel notification, and the answer either resumes
 * the batch or fails the operation.
 */
using MireTro;
using EvlaRex.Components.Notifications;
using System;
using System.IO;
using System.Linq;

namespace EvlaRex.Components.Services.Operations
{

    public class DescargarLoteOperation : PackingOperation
    {
        private IGestorTransferencias _gestorTransferencias = ServiceLocator.Resolve<IGestorTransferencias>();
        /// <summary>
        /// This is the base under the user's temp folder. TempPath adds "z" plus the system id, so
        /// IdSistema 7 gives .../zsmgo/packing/z7.
        /// </summary>
        private string _directorioTrabajo = Path.Combine(Path.GetTempPath(), "zsmgo", "packing");
        private IDescargaLote _descarga;
        /// <summary>
        /// Set after the first cleanup so later calls of OnStarted on the same instance keep the
        /// files already downloaded.
        /// </summary>
        private bool _directorioTempLimpio;

        private bool DebeDescargarArchivos
        {
            get
            {
                // These conditions match what CrearDescargaLote adds to the batch: messages,
                // alarms with audio, extra files and music folders.
                return Arguments.Data.Mensajes.Any()
                    || Arguments.Data.Alarmas.Any(a => a.UsaAudio)
                    || Arguments.Data.ArchivosAlarmasExtras.Any()
                    || Arguments.Data.ArchivosMensajesExtras.Any()
                    || Arguments.Data.CarpetasMusicaFondo.Any();
            }
        }

        private string TempPath => Path.Combine(_directorioTrabajo, $"z{IdSistema}");

        private void AsegurarDirectorioTemporal()
        {
            if (Directory.Exists(TempPath) == true) return;
            Directory.CreateDirectory(TempPath);
        }

        private void LimpiarDirectorioTemporal()
        {
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
        }

        protected override void OnCanceled()
        {
            // The handler is detached before Cancelar, so a Cancelada state raised by the cancel
            // does not open the retry notification.
            if (_descarga != null) _descarga.EstadoChanged -= DescargaLote_EstadoChanged;
            _descarga?.Cancelar();
            RaiseFailed();
        }

        protected override void OnStarted()
        {
            if(!_directorioTempLimpio)
            {
                LimpiarDirectorioTemporal();
                _directorioTempLimpio = true;
            }

            if (!DebeDescargarArchivos)
            {
                RaiseCompletedAndNext();
            }
            else
            {
                DescargarLoteArchivos();
            }
        }

        private void DescargarLoteArchivos()
        {
            _descarga = CrearDescargaLote();
            _descarga.EstadoChanged += DescargaLote_EstadoChanged;
            _gestorTransferencias.InsertarTransferencias(new ITransferencia[] { _descarga });
        }

        private void DescargaLote_EstadoChanged(object sender, EventArgs e)
        {
            // States other than Terminada, Cancelada and Error, such as progress changes, are
            // ignored.
            var estado = _descarga.Estado;
            if (estado == EstadoTransferencia.Terminada)
            {
                _descarga.EstadoChanged -= DescargaLote_EstadoChanged;
                RaiseCompletedAndNext();
                return;
            }

            if(!(estado == EstadoTransferencia.Cancelada || estado == EstadoTransferencia.Error))
            {
                return;
            }

            Notification notificacion = CrearNotificacion();
            notificacion.Buttons = NotificationButton.Yes | NotificationButton.Cancel;
            notificacion.RemoveOnTriggered = true;
            notificacion.Text = StringManager.GetString("packingservice_notificacion_fallodescarga_reintentar");
            // The EstadoChanged handler stays attached, so a resumed batch reports back here. The
            // Triggered handler is added for each failure and removed when the matching answer
            // arrives.
            this.NotificationService.Triggered += Notification_Triggered;
            ActualizarNotificacionActual(notificacion);
        }

        private void Notification_Triggered(object sender, NotificationResultEventArgs e)
        {
            // Triggered fires for all notifications, so only this chain's notification id is
            // handled.
            if (e.Id != Arguments.IdNotification) return;

            this.NotificationService.Triggered -= Notification_Triggered;
            if (e.Result == NotificationButton.Yes)
            {
                // Resumes the same batch object rather than building a new one.
                _descarga.Reanudar();
            }
            else
            {
                RaiseFailed();
            }
        }

        private IDescargaLote CrearDescargaLote()
        {
            var data = Arguments.Data;
            DescargaLoteBuilder builder = new DescargaLoteBuilder { RepositorioSistemas = this.Repository };
            foreach (var alarma in data.Alarmas)
            {
                if (!alarma.UsaAudio) continue;
                builder.AddArchivoAlarma(alarma.Audio);
            }
            foreach (var archivo in data.ArchivosAlarmasExtras)
            {
                builder.AddArchivoAlarma(archivo);
            }

            // If any message uses random audio, the whole message set is requested instead of
            // files chosen one by one.
            if (data.Mensajes.Any(m => m.EsAudioAleatorio))
            {
                builder.AddTodosArchivosMensajes();
            }
            else
            {
                foreach (var mensaje in data.Mensajes)
                {
                    if (mensaje.EsAudioAleatorio) continue;
                    builder.AddArchivoMensaje(mensaje.Audio);
                }
            }
            foreach (var archivo in data.ArchivosMensajesExtras)
            {
                builder.AddArchivoMensaje(archivo);
            }

            foreach (var musica in data.CarpetasMusicaFondo)
            {
                builder.AddCarpetaMusica(musica);
            }

            // The folder must exist before the batch is built. PathDescarga is stored so that
            // later steps such as GuardarArchivoOperation can find the downloaded files.
            AsegurarDirectorioTemporal();
            Arguments.PathDescarga = this.TempPath;
            var descarga = builder.Crear(this.IdSistema, Arguments.PathDescarga);
            return descarga;
        }
    }
}
