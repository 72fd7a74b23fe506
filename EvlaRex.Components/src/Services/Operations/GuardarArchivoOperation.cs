/*
 * Writes the packing data and the downloaded files into a .zsx package at Data.PathDestino, as one
 * step of a packing chain. With no destination set, OnStarted shows a Save/Cancel notification.
 * Save opens a file dialog, stores the chosen path and continues, and Cancel fails the step.
 * GuardarArchivoAsync adds alarms, messages and the files under the folder in PathDescarga to a
 * PackageFileBuilder on a pool thread and writes the package. The continuation deletes the
 * downloaded folder and then advances or fails the chain.
 */
using EvlaRex.Components.Compactacion;
using EvlaRex.Components.Logging;
using EvlaRex.Components.Notifications;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvlaRex.Components.Services.Operations
{
    public class GuardarArchivoOperation : PackingOperation
    {
        private ISimpleLogger _logger = ServiceLocator.Resolve<ISimpleLoggerFactory>().GetLogger<GuardarArchivoOperation>("");

        protected override void OnCanceled()
        {
            // Removing a handler that was never added has no effect, so this is harmless when no
            // destination prompt was shown.
            this.NotificationService.Triggered -= Notification_Triggered;
            RaiseFailed();
        }

        protected override void OnStarted()
        {
            if (string.IsNullOrEmpty(Arguments.Data.PathDestino))
            {
                Notification notificacion = CrearNotificacion();
                // The notification is kept after a button press so it survives a cancelled dialog
                // and the user can choose Save again.
                notificacion.RemoveOnTriggered = false;
                notificacion.Buttons = NotificationButton.Cancel | NotificationButton.Save;
                notificacion.Text = StringManager.GetString("packingservice_notificacion_guardar");
                this.NotificationService.Triggered += Notification_Triggered;
                ActualizarNotificacionActual(notificacion);
            }
            else
            {
                GuardarArchivo();
            }
        }

        private void Notification_Triggered(object sender, Notifications.NotificationResultEventArgs e)
        {
            if (e.Id != Arguments.IdNotification) return;
            if (e.Result == NotificationButton.Save)
            {
                string titulo = StringManager.GetString("packingservice_guardararchivo_titulo");
                // The localized filter label is followed by the *.zsx pattern, using the
                // "label|pattern" filter syntax.
                string filtro = StringManager.GetString("packingservice_guardararchivo_filtro") + "|*.zsx";
                using (var dialogo = ServiceLocator.Resolve<IUserDialogsService>().GetOpenFileDialog(titulo, filtro))
                {
                    dialogo.Show();
                    // If the dialog is dismissed, nothing changes: the notification and the
                    // handler both remain, waiting for another answer.
                    if (dialogo.DialogResult == true)
                    {
                        // If Data is not a string, the cast gives null.
                        Arguments.Data.PathDestino = dialogo.Data as string;
                        // The notification is removed and the handler detached before saving, so
                        // further presses cannot start a second save.
                        this.NotificationService.Remove(e.Id);
                        this.NotificationService.Triggered -= Notification_Triggered;
                        GuardarArchivo();
                    }
                }
            }
            else
            {
                // Any answer other than Save fails the step.
                RaiseFailed();
                this.NotificationService.Remove(e.Id);
                this.NotificationService.Triggered -= Notification_Triggered;
            }
        }

        private void GuardarArchivo()
        {
            // The continuation runs on the caller's synchronization context (the UI thread) when
            // there is one; the chain is also advanced from transfer threads, which have none.
            GuardarArchivoAsync().ContinueWith(t =>
            {
                // This runs on success and on failure. After a successful write
                // GuardarArchivoAsync has already deleted the folder, so the Exists check makes
                // this a no-op.
                LimpiarArchivosDescargados();
                // Short-circuiting means t.Result is only read when the task did not fault.
                if (t.IsFaulted || !t.Result)
                {
                    RaiseFailed();
                    return;
                }
                else
                {
                    RaiseCompletedAndNext();
                    return;
                }
            }, 
            System.Threading.SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
        }

        private Task<bool> GuardarArchivoAsync()
        {
            return Task<bool>.Factory.StartNew(() =>
            {
                var path = Arguments.Data.PathDestino;
                var data = Arguments.Data;
                PackageFileBuilder builder = new PackageFileBuilder();
                var pathDescarga = Arguments.PathDescarga;
                // Each alarm's data is added, and its audio file is also added when UsaAudio is
                // set.
                foreach (var alarma in data.Alarmas)
                {
                    builder.AddAlarma(alarma);
                    if (!alarma.UsaAudio) continue;
                    builder.AddArchivoAlarma(PathAlarma(alarma.Audio));
                }

                foreach (var archivo in Arguments.Data.ArchivosAlarmasExtras)
                {
                    builder.AddArchivoAlarma(PathAlarma(archivo));
                }

                foreach (var mensaje in data.Mensajes)
                {
                    builder.AddMensaje(mensaje);
                    // Messages with random audio have no single file of their own; their files are
                    // picked up from the whole mensajes folder below.
                    if (mensaje.EsAudioAleatorio) continue;
                    builder.AddArchivoMensajes(PathMensaje(mensaje.Audio));
                }

                foreach (var archivo in Arguments.Data.ArchivosMensajesExtras)
                {
                    builder.AddArchivoMensajes(PathMensaje(archivo));
                }

                foreach (var archivo in Arguments.Data.CarpetasMusicaFondo)
                {
                    builder.AddCarpetaMusicaFondo(PathCarpetaMusicaFondo(archivo));
                }

                // Directory.GetFiles returns paths that already include carpeta, so with an
                // absolute PathDescarga Path.Combine returns them unchanged. A missing folder
                // makes GetFiles throw outside the try, which faults the task and leads to
                // RaiseFailed.
                if (data.Mensajes.Any(m => m.EsAudioAleatorio))
                {
                    string carpeta = Path.Combine(pathDescarga, "mensajes");
                    var archivosCarpeta = Directory.GetFiles(carpeta);
                    foreach (var archivo in archivosCarpeta)
                    {
                        builder.AddArchivoMensajes(Path.Combine(carpeta, archivo));
                    }
                }

                bool creado = false;
                try
                {
                    // FileMode.Create overwrites any existing file at the destination.
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        builder.Crear(stream);
                    }
                    creado = true;
                    LimpiarArchivosDescargados();
                }
                catch (IOException e)
                {
                    _logger.Debug("Excepcion al crear archivo en destino: {0}", e.Message);
                }
                
                
                return creado;
            });
        }

        /// <summary>
        /// These helpers map names to the alarmas, mensajes and bgm subfolders of the download
        /// folder.
        /// </summary>
        private string PathAlarma(string nombre)
        {
            return Path.Combine(Arguments.PathDescarga, "alarmas", nombre);
        }

        private string PathMensaje(string nombre)
        {
            return Path.Combine(Arguments.PathDescarga, "mensajes", nombre);
        }

        private string PathCarpetaMusicaFondo(string nombre)
        {
            return Path.Combine(Arguments.PathDescarga, "bgm", nombre);
        }

        private void LimpiarArchivosDescargados()
        {
            if (Directory.Exists(Arguments.PathDescarga))
            {
                Directory.Delete(Arguments.PathDescarga, true);
            }
        }
    }
}
