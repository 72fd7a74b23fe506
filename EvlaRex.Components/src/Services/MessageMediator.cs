using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Publicación/suscripción por tipo de mensaje y canal. "*" como canal de suscripción recibe todos
    /// los canales, y "*" al enviar llega a todos los suscriptores del tipo.
    /// </summary>
    public class MessageMediator : IMessageMediator
    {
        private class Suscripcion
        {
            public Type Tipo;
            public string Canal;
            public IHandle Handler;
        }

        private readonly object _sync = new object();
        private readonly List<Suscripcion> _suscripciones = new List<Suscripcion>();

        public void Register<T>(IHandle<T> handler, string channel = "*") where T : class
        {
            lock (_sync)
            {
                if (_suscripciones.Any(s => s.Tipo == typeof(T) && s.Canal == channel && s.Handler == handler))
                    return;
                _suscripciones.Add(new Suscripcion { Tipo = typeof(T), Canal = channel, Handler = handler });
            }
        }

        public void Unregister<T>(IHandle<T> handler, string channel = "*") where T : class
        {
            lock (_sync)
                _suscripciones.RemoveAll(s => s.Tipo == typeof(T) && s.Handler == handler && (channel == "*" || s.Canal == channel));
        }

        public void UnregisterAllChannels<T>(IHandle<T> handler) where T : class
        {
            Unregister(handler, "*");
        }

        public void UnregisterAllTypes(IHandle handler)
        {
            lock (_sync)
                _suscripciones.RemoveAll(s => s.Handler == handler);
        }

        public void Send<T>(T message, string channel = "*") where T : class
        {
            Suscripcion[] destinos;
            lock (_sync)
                destinos = _suscripciones.Where(s => s.Tipo == typeof(T) && (channel == "*" || s.Canal == "*" || s.Canal == channel)).ToArray();

            foreach (var destino in destinos)
            {
                // A window that registered and has since closed (ControlSistemaView never
                // unregisters) is forgotten instead of being called.
                var ventana = destino.Handler as System.Windows.Forms.Control;
                if (ventana != null && ventana.IsDisposed)
                {
                    UnregisterAllTypes(destino.Handler);
                    continue;
                }
                ((IHandle<T>)destino.Handler).Handle(message, channel);
            }
        }
    }
}
