using System;
using EvlaRex.Components.Notifications;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Publica notificaciones y avisa con Triggered cuando el usuario responde a cualquiera de ellas.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Devuelve el id asignado a la notificación.
        /// </summary>
        int Add(Notification notification);

        /// <summary>
        /// Sustituye la notificación con ese id, o la añade si ya no existe; devuelve el id vigente.
        /// </summary>
        int AddOrUpdate(int id, Notification notification);

        void Remove(int id);

        event EventHandler<NotificationResultEventArgs> Triggered;
    }
}
