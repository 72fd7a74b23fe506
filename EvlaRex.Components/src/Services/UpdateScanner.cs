/*
 * Offers newer firmware to connected devices through user notifications and opens the update view
 * when the user accepts. When the repository reports a device hooked (SistemaEnganchado), the
 * scanner waits for that device's next SincronizadoChanged. It then compares the device's version
 * against the newest firmware file found for its Tipo and, if the file is newer, pushes a
 * notification with Ignore and Load buttons. Each notification ID is paired with the device ID in
 * _pushedNotifications, so that an answer from the notification service or an unhook of the device
 * can find and drop it. The best firmware found per Tipo stays cached for the lifetime of the
 * object.
 */
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Models.Updates;
using EvlaRex.Components.Notifications;
using MireTro;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvlaRex.Components.Services
{
    public class UpdateScanner : BaseService, IUpdateScanner
    {
        private readonly INotificationService _notificationService;

        private readonly ISistemasZsmRepository _zsmRepository;

        /// <summary>
        /// Holds at most one entry per Tipo. A type is added only once a readable firmware file was
        /// found for it, so types with no usable file are rescanned on every call.
        /// </summary>
        private readonly List<CachedVersion> _cachedVersions = new List<CachedVersion>();

        /// <summary>
        /// Device IDs whose update notification was answered, by either Ignore or Load. Those
        /// devices are skipped on later syncs, and nothing in this class removes entries.
        /// </summary>
        private readonly List<int> _handledConnections = new List<int>();

        /// <summary>
        /// Pairs each notification pushed by NotifyUpdatableVersion with the device ID it concerns.
        /// Entries leave when the notification is triggered or when the device is unhooked.
        /// </summary>
        private readonly List<ZsmNotification> _pushedNotifications = new List<ZsmNotification>();

        public UpdateScanner(INotificationService notificationService, ISistemasZsmRepository zsmRepository)
        {
            _notificationService = notificationService;
            _zsmRepository = zsmRepository;
            _notificationService.Triggered += _notificationService_Triggered;
            _zsmRepository.SistemaEnganchado += _zsmRepository_SistemaEnganchado;
            _zsmRepository.SistemaDesenganchado += _zsmRepository_SistemaDesenganchado;
        }

        public void ScanForUpdates(Wzsm1040 zsm)
        {
            // Loads the best file for this Tipo on first use. If no file qualifies, no entry
            // exists and the method returns without notifying.
            EnsureVersionCacheForType(zsm.Tipo);
            CachedVersion cachedoFirmware = _cachedVersions.FirstOrDefault(v => v.Tipo == zsm.Tipo);
            if (cachedoFirmware == null)
            {
                return;
            }

            // Only a strictly newer file prompts. For example, cached 2.1 against device 2.0
            // notifies, while 2.1 against 2.1 or 2.2 returns.
            if (cachedoFirmware.Version <= zsm.Version)
            {
                return;
            }
            UpdateRequest updateRequest = new UpdateRequest
            {
                Firmwarepath = cachedoFirmware.Filepath,
                ID = zsm.ID
            };

            NotifyUpdatableVersion(updateRequest);
        }

        private void _notificationService_Triggered(object sender, NotificationResultEventArgs e)
        {
            // Triggers whose Id matches none of this scanner's pushed notifications are ignored.
            ZsmNotification triggered = _pushedNotifications.FirstOrDefault(n => n.NotificationID == e.Id);
            if (triggered == null)
            {
                return;
            }

            _pushedNotifications.Remove(triggered);

            // The Arguments object is the UpdateRequest attached in NotifyUpdatableVersion.
            UpdateRequest updateRequest = e.Arguments as UpdateRequest;

            // The ID is recorded before the button is checked, so both Ignore and Load stop this
            // device from being prompted again on a later sync.
            _handledConnections.Add(updateRequest.ID);

            if (e.Result != NotificationButton.Load)
            {
                return;
            }

            OpenUpdateViewWithVersion(updateRequest);
        }

        //Eventos del zsmRepository
        private void _zsmRepository_SistemaDesenganchado(object sender, ComunicacionesEventArgs e)
        {
            // The repository passes the device as sender. Only the first pending notification for
            // its ID is withdrawn, from both the service and the list.
            Wzsm1040 zsm = sender as Wzsm1040;
            ZsmNotification notificationToRemove = _pushedNotifications.FirstOrDefault(n => n.ConnectionID == zsm.ID);
            if (notificationToRemove != null)
            {
                _notificationService.Remove(notificationToRemove.NotificationID);
                _pushedNotifications.Remove(notificationToRemove);
            }
        }

        private void _zsmRepository_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            Wzsm1040 zsm = sender as Wzsm1040;

            // The handler detaches itself on its first call, so each hook leads to a single scan
            // attempt.
            zsm.SincronizadoChanged += Zsm_SincronizadoChanged;
        }


        /// <summary>
        /// Looks in the folder for this Tipo and caches the file with the highest version parsed
        /// from its name.
        /// </summary>
        private void EnsureVersionCacheForType(TipoDispositivo tipo)
        {
            if (_cachedVersions.Any(v => v.Tipo == tipo))
            {
                return;
            }

            string folder = FirmwareHelper.GetFirmwareFolderByType(tipo);
            // Starts at version 0.0 with an empty path, so only files whose parsed version exceeds
            // 0.0 can be chosen. Exceptions other than ArgumentException are not caught here.
            CachedVersion bestFirmware = new CachedVersion
            {
                Tipo = tipo,
                Version = new Version(),
                Filepath = ""
            };

            IEnumerable<string> filenames = FirmwareHelper.GetFirmwareFiles(tipo, folder);

            foreach (string filename in filenames)
            {
                try
                {
                    Version fileVersion = FirmwareHelper.GetFirmVersionByFilename(filename);
                    // Version compares field by field, so 1.10 beats 1.9. On equal versions the
                    // file listed first is kept.
                    if (fileVersion > bestFirmware.Version)
                    {
                        bestFirmware.Version = fileVersion;
                        bestFirmware.Filepath = Path.Combine(folder, filename);
                    }
                }
                catch (ArgumentException) 
                {
                    //Si GetFirmVersionByFilename tira una exception se ignora el archivo porque nos se puede determinar la versión
                }
            }

            // No usable file was found, so nothing is cached.
            if (string.IsNullOrEmpty(bestFirmware.Filepath))
            {
                return;
            }

            _cachedVersions.Add(bestFirmware);
        }

        private void NotifyUpdatableVersion(UpdateRequest updateRequest)
        {
            // The device ID is narrowed to short for the name lookup used in both texts.
            string nombreDispositivo = NameProvider.NameByIdSistema((short)updateRequest.ID);

            Notification note = new Notification
            {
                Title = GetString("notificacion_actualizacion_disponible_para_x_titlo", nombreDispositivo),
                Text = GetString("notificacion_actualizacion_disponible_para_x", nombreDispositivo),
                Buttons = NotificationButton.Ignore | NotificationButton.Load,
                Arguments = updateRequest,
                RemoveOnTriggered = true
            };

            // The returned ID is the key later matched against NotificationResultEventArgs.Id and
            // used by Remove on unhook.
            int notificationId = _notificationService.Add(note);

            ZsmNotification zsmNotification = new ZsmNotification
            {
                NotificationID = notificationId,
                ConnectionID = updateRequest.ID
            };

            _pushedNotifications.Add(zsmNotification);
        }

        private void OpenUpdateViewWithVersion(UpdateRequest versionInfo)
        {
            // The dialog navigator is resolved from ServiceLocator at call time.
            ServiceLocator.Resolve<IDialogNavigator>().MostrarActualizaciones(versionInfo);
        }

        private void Zsm_SincronizadoChanged(object sender, EventArgs e)
        {
            Wzsm1040 zsm = sender as Wzsm1040;
            // Detaching first makes the scan run once per hook, even if SincronizadoChanged fires
            // again.
            zsm.SincronizadoChanged -= Zsm_SincronizadoChanged;

            // Devices whose prompt was already answered are skipped.
            if (_handledConnections.Contains(zsm.ID))
            {
                return;
            }

            ScanForUpdates(zsm);
        }

        /// <summary>
        /// Best firmware file known for one device type, with its parsed version.
        /// </summary>
        private class CachedVersion
        {
            public TipoDispositivo Tipo { get; set; }

            public Version Version { get; set; } = new Version(0, 0);

            public string Filepath { get; set; } = "";
        }

        private class ZsmNotification
        {
            public int ConnectionID { get; set; }
            public int NotificationID { get; set; }
        }
    }
}
