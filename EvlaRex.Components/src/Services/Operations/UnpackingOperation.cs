using EvlaRex.Components.Notifications;
using EvlaRex.Components.Operations;

namespace EvlaRex.Components.Services.Operations
{
    /// <summary>
    /// Paso de la carga de un paquete en un sistema; todos los pasos de la cadena actualizan una
    /// misma notificación.
    /// </summary>
    public abstract class UnpackingOperation : ChainedOperationBase<UnpackingOperationsData>
    {
        protected MireTro.ISistemasZsmRepository Repository => ServiceLocator.Resolve<MireTro.ISistemasZsmRepository>();
        protected INotificationService NotificationService => ServiceLocator.Resolve<INotificationService>();
        protected EvlaRex.Components.Localization.StringResourceManager StringManager { get; } = new EvlaRex.Components.Localization.StringResourceManager();

        public int IdSistema => Arguments.IdSistema;

        public string NombreSistema => ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)IdSistema);

        protected Notification CrearNotificacionIgnorable()
        {
            Notification notificacion = new Notification();
            notificacion.Title = StringManager.GetString("unpackingservice_notificacion_titulo", NombreSistema);
            notificacion.Buttons = NotificationButton.Ignore;
            notificacion.RemoveOnTriggered = true;
            return notificacion;
        }

        protected void ActualizarNotificacionActual(Notification notificacion)
        {
            if (Arguments.IdNotification == 0)
            {
                Arguments.IdNotification = NotificationService.Add(notificacion);
                return;
            }

            Arguments.IdNotification = NotificationService.AddOrUpdate(Arguments.IdNotification, notificacion);
        }
    }
}
