using EvlaRex.Components.Models;
using EvlaRex.Components.Operations;
using EvlaRex.Components.Services.Operations;
using MireTro;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Exportación: descarga los audios necesarios, escribe el paquete y notifica el resultado.
    /// </summary>
    public class PackingService : BaseService, IPackingService
    {
        private readonly ISistemasZsmRepository _repositorio;
        private readonly IGestorTransferencias _gestorTransferencias;
        private readonly INotificationService _notificationService;
        private readonly IUserDialogsService _userDialogs;

        public PackingService(ISistemasZsmRepository repositorio, IGestorTransferencias gestorTransferencias, INotificationService notificationService, IUserDialogsService userDialogs)
        {
            _repositorio = repositorio;
            _gestorTransferencias = gestorTransferencias;
            _notificationService = notificationService;
            _userDialogs = userDialogs;
        }

        public void Empaquetar(PackingData datos)
        {
            LogIt("Empaquetando datos del sistema {0}", datos.IdSistema);
            var operaciones = new OperationsWatcher<PackingOperationsData>(new ChainedOperationBase<PackingOperationsData>[]
            {
                new DescargarLoteOperation(),
                new GuardarArchivoOperation(),
                new NotificacionOperation<PackingOperationsData>(
                    GetString("packingservice_notificacion_completado"),
                    GetString("packingservice_notificacion_fallo")),
            });
            operaciones.Start(new PackingOperationsData { Data = datos });
        }
    }
}
