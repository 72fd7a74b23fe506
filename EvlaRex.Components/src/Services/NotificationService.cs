using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using EvlaRex.Components.Notifications;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Lista de notificaciones pendientes. Las operaciones pueden publicar desde cualquier hilo; los
    /// cambios se anuncian en el contexto de sincronización donde se creó el servicio (el de la UI).
    /// </summary>
    public class NotificationService : INotificationService, INotificationSource
    {
        private readonly object _sync = new object();
        private readonly List<KeyValuePair<int, Notification>> _notificaciones = new List<KeyValuePair<int, Notification>>();
        private readonly SynchronizationContext _contexto = SynchronizationContext.Current;
        private int _ultimoId;
        private int _indiceActual;

        public event EventHandler<NotificationResultEventArgs> Triggered;

        public event PropertyChangedEventHandler PropertyChanged;

        // The <property>Changed events are what Mono's WinForms bindings (NotificationsPanel) follow.
        public event EventHandler CountChanged;
        public event EventHandler CurrentChanged;

        public Notification Current
        {
            get
            {
                lock (_sync)
                    return _notificaciones.Count == 0 ? null : _notificaciones[_indiceActual].Value;
            }
        }

        public int CurrentIndex
        {
            get { lock (_sync) return _indiceActual; }
        }

        public int Count
        {
            get { lock (_sync) return _notificaciones.Count; }
        }

        public int Add(Notification notification)
        {
            int id;
            lock (_sync)
            {
                id = ++_ultimoId;
                _notificaciones.Add(new KeyValuePair<int, Notification>(id, notification));
            }
            OnCambio();
            return id;
        }

        public int AddOrUpdate(int id, Notification notification)
        {
            lock (_sync)
            {
                var indice = _notificaciones.FindIndex(n => n.Key == id);
                if (indice >= 0)
                    _notificaciones[indice] = new KeyValuePair<int, Notification>(id, notification);
                else
                {
                    id = ++_ultimoId;
                    _notificaciones.Add(new KeyValuePair<int, Notification>(id, notification));
                }
            }
            OnCambio();
            return id;
        }

        public void Remove(int id)
        {
            lock (_sync)
            {
                var indice = _notificaciones.FindIndex(n => n.Key == id);
                if (indice < 0)
                    return;
                _notificaciones.RemoveAt(indice);
                if (_indiceActual > indice || _indiceActual >= _notificaciones.Count)
                    _indiceActual = Math.Max(0, _indiceActual - 1);
            }
            OnCambio();
        }

        public void Next()
        {
            lock (_sync)
            {
                if (_notificaciones.Count == 0)
                    return;
                _indiceActual = (_indiceActual + 1) % _notificaciones.Count;
            }
            OnCambio();
        }

        public void CommitCurrent(NotificationButton button)
        {
            KeyValuePair<int, Notification> actual;
            lock (_sync)
            {
                if (_notificaciones.Count == 0)
                    return;
                actual = _notificaciones[_indiceActual];
            }
            if (actual.Value.RemoveOnTriggered)
                Remove(actual.Key);

            Triggered?.Invoke(this, new NotificationResultEventArgs(actual.Key, button, actual.Value.Arguments));
        }

        private void OnCambio()
        {
            if (_contexto == null || _contexto == SynchronizationContext.Current)
                AnunciarCambio(null);
            else
                _contexto.Post(AnunciarCambio, null);
        }

        private void AnunciarCambio(object estado)
        {
            // Bindings first, so the panel is shown before it sets its buttons: Mono ignores hiding a
            // control whose parent is hidden.
            CountChanged?.Invoke(this, EventArgs.Empty);
            CurrentChanged?.Invoke(this, EventArgs.Empty);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Current"));
        }
    }
}
