/*
 * Defines the argument object shared by the packing chain's steps and the base class those steps
 * extend. The base gives each step the repository, the notification service and localized strings.
 * It also provides helpers that create a notification titled with the system's name and show it in
 * the chain's single notification slot, whose id is kept in the arguments.
 */
using MireTro;
using EvlaRex.Components.Context;
using EvlaRex.Components.Logging;
using EvlaRex.Components.Models;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Operations;

namespace EvlaRex.Components.Services.Operations
{
    /// <summary>
    /// One instance travels through the whole chain: the download step sets PathDescarga, and the
    /// save step reads it.
    /// </summary>
    public class PackingOperationsData : IHasIdNotification, IHasIdSistema
    {
        public PackingData Data;
        public int IdNotification { get; set; }
        /// <summary>
        /// IdSistema is always read from Data, so Data must be set before it is used.
        /// </summary>
        public int IdSistema {
            get { return this.Data.IdSistema; }
        }

        public string PathDescarga;
    }

    public abstract class PackingOperation : ChainedOperationBase<PackingOperationsData>, IChainedOperation<PackingOperationsData>
    {
        /// <summary>
        /// Resolved on each access rather than cached in the instance.
        /// </summary>
        protected MireTro.ISistemasZsmRepository Repository => ServiceLocator.Resolve<MireTro.ISistemasZsmRepository>();
        protected Services.INotificationService NotificationService => ServiceLocator.Resolve<Services.INotificationService>();
        protected EvlaRex.Components.Localization.StringResourceManager StringManager { get; } = new EvlaRex.Components.Localization.StringResourceManager();

        public int IdSistema {
            get
            {
                return Arguments.Data.IdSistema;
            }
        }

        public string NombreSistema {
            get
            {
                return ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)IdSistema);
            }
        }

        /// <summary>
        /// Crea una notificacion nueva para que la use NotificacionGlobalManager
        /// </summary>
        /// <returns>La notificacion creada</returns>
        protected Notification CrearNotificacion()
        {
            Notification notificacion = new Notification();
            notificacion.Title = StringManager.GetString("packingservice_notificacion_titulo", NombreSistema);
            notificacion.Buttons = NotificationButton.Ignore;
            // The packing data is attached so that whoever handles the notification can reach it.
            notificacion.Arguments = Arguments.Data;
            notificacion.RemoveOnTriggered = true;
            return notificacion;
        }

        protected void ActualizarNotificacionActual(Notification notificacion)
        {
            // An id of 0 means nothing has been shown yet. Later calls update that entry and keep
            // the returned id.
            if(Arguments.IdNotification == 0)
            {
                Arguments.IdNotification = this.NotificationService.Add(notificacion);
                return;
            }

            Arguments.IdNotification = this.NotificationService.AddOrUpdate(Arguments.IdNotification, notificacion);
        }
    }
}
