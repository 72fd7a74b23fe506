using System;
using System.Threading;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Base de las transferencias: eventos de estado y progreso y ejecucion retardada en el
    /// contexto de sincronizacion en que se creo la transferencia.
    /// </summary>
    public abstract class TransferenciaBase
    {
        readonly SynchronizationContext _contexto = SynchronizationContext.Current;

        public event EventHandler EstadoChanged;
        public event EventHandler ProgresoChanged;

        protected void OnEstadoChanged()
        {
            EstadoChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnProgresoChanged()
        {
            ProgresoChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Espera los milisegundos indicados y ejecuta la accion en el contexto de la transferencia.
        /// </summary>
        protected void EsperarYEjecutar(int milisegundos, Action accion)
        {
            Task.Delay(milisegundos).ContinueWith(t =>
            {
                if (_contexto != null)
                    _contexto.Post(_ => accion(), null);
                else
                    accion();
            });
        }
    }
}
