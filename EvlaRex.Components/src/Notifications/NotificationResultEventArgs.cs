using System;

namespace EvlaRex.Components.Notifications
{
    /// <summary>
    /// Respuesta del usuario a una notificación: su id, el botón pulsado y los argumentos que llevaba.
    /// </summary>
    public class NotificationResultEventArgs : EventArgs
    {
        public NotificationResultEventArgs(int id, NotificationButton result, object arguments)
        {
            Id = id;
            Result = result;
            Arguments = arguments;
        }

        public int Id { get; private set; }

        public NotificationButton Result { get; private set; }

        public object Arguments { get; private set; }
    }
}
