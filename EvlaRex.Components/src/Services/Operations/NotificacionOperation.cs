/*
 * A chained step that reports an outcome through a notification. On start it shows the completed
 * text and advances; on cancel it shows the failed text and fails. It accepts any argument type
 * that carries a notification id and a system id. When an id is already set it updates that
 * notification, so the outcome replaces the chain's earlier message.
 */
using MireTro;
using EvlaRex.Components.Models;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Operations;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.Services.Operations
{
    /// <summary>
    /// Operación que crea una notificación indicando la llamada al sistema .
    /// </summary>
    internal class NotificacionOperation<T> : ChainedOperationBase<T> where T : IHasIdNotification, IHasIdSistema
    {
        protected ISistemasZsmRepository Repository => ServiceLocator.Resolve<ISistemasZsmRepository>();
        protected INotificationService NotificationService => ServiceLocator.Resolve<INotificationService>();
        protected EvlaRex.Components.Localization.StringResourceManager StringManager { get; } = new EvlaRex.Components.Localization.StringResourceManager();

        private readonly string _completedText;
        private readonly string _failedText;

        /// <summary>
        /// Both texts are shown as given, not looked up as resource keys.
        /// </summary>
        public NotificacionOperation(string completedText, string failedText)
        {
            _completedText = completedText;
            _failedText = failedText;
        }

        /// <summary>
        /// IdSistema is narrowed to short for the name lookup.
        /// </summary>
        public string NombreSistema => ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)Arguments.IdSistema);

        protected override void OnCanceled()
        {
            NotificarResultado(_failedText);
            RaiseFailed();
        }

        protected override void OnStarted()
        {
            NotificarResultado(_completedText);
            RaiseCompletedAndNext();
        }

        private void NotificarResultado(string texto)
        {
            Notification notificacion = CrearNotificacionIgnorable();
            notificacion.Text = texto;
            ActualizarNotificacionActual(notificacion);
        }

        private Notification CrearNotificacionIgnorable()
        {
            Notification notificacion = new Notification();
            notificacion.Title = StringManager.GetString("unpackingservice_notificacion_titulo", NombreSistema);
            notificacion.Buttons = NotificationButton.Ignore;
            // Unlike PackingOperation.CrearNotificacion, no argument object is attached to the
            // notification.
            notificacion.Arguments = null;
            notificacion.RemoveOnTriggered = true;
            return notificacion;
        }

        private void ActualizarNotificacionActual(Notification notificacion)
        {
            // An id of 0 means the chain has no notification yet. The id returned by Add is stored
            // so later steps update the same entry.
            if (Arguments.IdNotification == 0)
            {
                Arguments.IdNotification = this.NotificationService.Add(notificacion);
            }
            else
            {
                Arguments.IdNotification = this.NotificationService.AddOrUpdate(Arguments.IdNotification, notificacion);
            }
        }
    }
}
