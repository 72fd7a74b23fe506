namespace EvlaRex.Components.Notifications
{
    /// <summary>
    /// Aviso que se muestra en el panel de notificaciones; Buttons indica los botones que ofrece y
    /// Arguments viaja de vuelta en el resultado.
    /// </summary>
    public class Notification
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public NotificationButton Buttons { get; set; }

        public object Arguments { get; set; }

        /// <summary>
        /// Si es true la notificación se quita al pulsar cualquiera de sus botones.
        /// </summary>
        public bool RemoveOnTriggered { get; set; }
    }
}
