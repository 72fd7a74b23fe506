using System.ComponentModel;
using EvlaRex.Components.Notifications;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Lado que muestra las notificaciones: la actual, su posición y el número total.
    /// </summary>
    public interface INotificationSource : INotifyPropertyChanged
    {
        Notification Current { get; }

        int CurrentIndex { get; }

        int Count { get; }

        /// <summary>
        /// Pasa a la siguiente notificación, volviendo a la primera tras la última.
        /// </summary>
        void Next();

        /// <summary>
        /// Responde a la notificación actual con el botón indicado.
        /// </summary>
        void CommitCurrent(NotificationButton button);
    }
}
