/*
 * Wraps a system's event-based save calls as tasks. Each method subscribes a one-shot handler,
 * then sends under a lock on the system. The task completes from the reply, or with false when
 * sending fails.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MireTro
{
    public class ZsmAsyncHelper
    {
        public ZsmAsyncHelper(Wzsm1040 sistema)
        {
            this.Sistema = sistema;
        }
        public Wzsm1040 Sistema { get; private set; }

        public Task<bool> GuardarAlarmaAsync(Alarma alarma)
        {

            var completionSource = new TaskCompletionSource<bool>();
            AlarmaEventHandler onRespuestaConfiguracion = null;
            // Replies with a negative Sensor still finish this task, as false. For example, with
            // alarma.Sensor 3: a reply for 5 is skipped, -1 gives false, and 3 gives true.
            onRespuestaConfiguracion = (s, e) =>{
                // The reply to another alarm saved meanwhile is not this one's.
                if (e.Sensor >= 0 && e.Sensor != alarma.Sensor) return;
                Sistema.AlarmaGuardada -= onRespuestaConfiguracion;

                var alarmaRecibida = e.Sensor == alarma.Sensor;

                completionSource.SetResult(alarmaRecibida);
            };

            lock (Sistema)
            {
                // Sleeping inside the lock spaces out saves on the same system by at least 500 ms,
                // and it blocks the caller before any task is returned.
                Esperar(500);
                // Subscribing before sending ensures that a reply arriving immediately is not
                // missed.
                Sistema.AlarmaGuardada += onRespuestaConfiguracion;
                // Not sent (no connection): no reply will come, so the task ends now.
                if (!Sistema.GuardarAlarma(alarma))
                {
                    Sistema.AlarmaGuardada -= onRespuestaConfiguracion;
                    completionSource.TrySetResult(false);
                }
            }

            return completionSource.Task;
        }

        public Task<bool> GuardarMensajeProgramadoAsync(MensajeProgramado mensaje)
        {
            var completionSource = new TaskCompletionSource<bool>();
            MensajeProgramadoEventHandler onRespuestaConfiguracion = null;

            // The first MensajeCreado after subscribing completes the task: an IdMensaje of 0 or
            // more gives true, and -1 gives false.
            onRespuestaConfiguracion = (s, e) =>{
                Sistema.MensajeCreado -= onRespuestaConfiguracion;

                var nuevoMensaje = e.IdMensaje;
    
                completionSource.SetResult(nuevoMensaje >= 0);

            };

            lock (Sistema)
            {
                Esperar(500);
                Sistema.MensajeCreado += onRespuestaConfiguracion;
                if (!Sistema.NuevoMensajeConfigurado(mensaje))
                {
                    Sistema.MensajeCreado -= onRespuestaConfiguracion;
                    completionSource.TrySetResult(false);
                }
            }

            return completionSource.Task;
        }
        static void Esperar(int milisegundos)
        {
			Thread.Sleep(milisegundos);
        }
    }
}
