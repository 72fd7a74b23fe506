/*
 * Writes the alarms and scheduled messages in the operation's data into the system identified by
 * IdSistema, as one step of an unpacking chain. When both lists are empty, OnStarted moves
 * straight to the next step. Otherwise CargarAlarmasMensajes shows a progress notification and
 * runs CargarAlarmasMensajesAsync, which starts the alarm task and the message task in parallel
 * and waits for both. Each task builds configurable objects from the data, saves them through a
 * ZsmAsyncHelper and counts the saves that returned true. The continuation compares those counts
 * with the list sizes to fail, report a partial load or report completion, and on failure it
 * offers a Yes/No retry that reruns the whole load.
 */
using MireTro;
using EvlaRex.Components.Logging;
using EvlaRex.Components.Models;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Operations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvlaRex.Components.Services.Operations
{
    public class CargarAlarmasMensajesOperation : UnpackingOperation
    {
        /// <summary>
        /// These initializers run when the operation is constructed, so every service must already
        /// be registered in the ServiceLocator by then.
        /// </summary>
        private readonly ISistemasZsmRepository _repository = ServiceLocator.Resolve<ISistemasZsmRepository>();
        private readonly INotificationService _notificationService = ServiceLocator.Resolve<INotificationService>();
        private readonly INameProvider _nameProvider = ServiceLocator.Resolve<INameProvider>();
        private EvlaRex.Components.Localization.StringResourceManager _stringManager = new EvlaRex.Components.Localization.StringResourceManager();
        private ISimpleLogger _logger = ServiceLocator.Resolve<ISimpleLoggerFactory>().GetLogger<CargarAlarmasMensajesOperation>("");

        protected override void OnCanceled()
        {
        }

        protected override void OnStarted()
        {
            // The load runs if either list has at least one item; one empty list is allowed.
            if (Arguments.Data.Alarmas.Any() || Arguments.Data.Mensajes.Any())
            {
                CargarAlarmasMensajes();
            }
            else
            {
                //Ignoramos las alarmas y mensajes y seguimos con el siguiente proceso
                RaiseCompletedAndNext();
            }
        }

        //Crea una alarma los distintos sensores de una alarma
        private Task<int> ConfigurarAlarmasEnSistemaAsync()
        {
            // The system and the alarm builder are obtained on the calling thread, before the
            // background task starts; only the saves run inside the task.
            Wzsm1040 sistema = _repository.SistemaPorID(IdSistema);
            ILectorArchivos lectorArchivos = sistema.LectorArchivos;
            AlarmaBuilder builder = new AlarmaBuilder(lectorArchivos);

            return Task<int>.Factory.StartNew(() =>
            {
                List<Task<bool>> tareas = new List<Task<bool>>();
                ZsmAsyncHelper helper = new ZsmAsyncHelper(sistema);
                
                //guardamos asincronamente cada una de las alarmas
                foreach (var alarma in Arguments.Data.Alarmas)
                {
                    Alarma configurable = builder.GetConfigurable(alarma);
                    // Activada is copied from the incoming alarm, and HayAlarma is forced to true
                    // on every alarm written.
                    configurable.Activada = alarma.Activada;
                    configurable.HayAlarma = true;
                    Task<bool> tarea = helper.GuardarAlarmaAsync(configurable);
                    tareas.Add(tarea);
                }
                // The pool thread blocks until every save ends. If any save task faults, WaitAll
                // throws an AggregateException, which faults this task and then the outer task in
                // CargarAlarmasMensajesAsync, so the continuation takes its IsFaulted branch.
                Task.WaitAll(tareas.ToArray());
                // Only saves that returned true are counted; for example, five alarms with four
                // successful saves give 4.
                int alarmasDevueltas = tareas.Count(t => t.Result);
                return alarmasDevueltas;
            });
        }

        private Task<int> ConfigurarMensajesEnSistemaAsync()
        {
            return Task<int>.Factory.StartNew(() =>
            {
                Wzsm1040 sistema = _repository.SistemaPorID(IdSistema);
                // With no system, the result is 0 messages, which the continuation treats as
                // nothing configured for messages.
                if (sistema == null) return 0;

                MensajeProgramadoBuilder creador = new MensajeProgramadoBuilder(sistema.LectorArchivos);
                List<Task<bool>> tareas = new List<Task<bool>>();
                ZsmAsyncHelper helper = new ZsmAsyncHelper(sistema);
                
                foreach (var mensaje in Arguments.Data.Mensajes)
                {
                    MensajeProgramado configurable = creador.GetConfigurable(mensaje);
                    // The name is made unique against the system's existing messages before the
                    // save is queued.
                    configurable.Nombre = AjustarNombreMensajeSiDuplicado(sistema, configurable.Nombre);
                    tareas.Add(helper.GuardarMensajeProgramadoAsync(configurable));
                }
                Task.WaitAll(tareas.ToArray());
                int mensajesDevueltos = tareas.Count(t => t.Result);
                return mensajesDevueltos;
            });
        }

        /// <summary>
        /// Returns nombreBase if no message has that name, otherwise the first free numbered
        /// variant; for example, if "Aviso" and "Aviso 0" exist and "Aviso 1" does not, the result
        /// is "Aviso 1".
        /// </summary>
        private static string AjustarNombreMensajeSiDuplicado(Wzsm1040 sistema, string nombreBase)
        {
            string nombre = nombreBase;
            const int MAX_INTENTOS = 128;

            // The condition is tested before each renaming, and the numbering starts at 0. At most
            // 128 numbered candidates, "base 0" to "base 127", are produced, and the last
            // candidate is returned when the limit is reached.
            for (int i = 0;
                sistema.MensajePorNombre(nombre) != null && i < MAX_INTENTOS;
                nombre = $"{nombreBase} {i}", i++)
            {
                //seguimos mientras el nombre exista y no se superen los intentos
            }

            return nombre;
        }

        //Una vez limpio y descargado el sistema le configuramos las alarmas descargadas.
        private void CargarAlarmasMensajes()
        {
            // The data is captured here so the continuation compares the saved counts against the
            // same lists that were sent.
            var alarmasMensajesData = Arguments.Data;

            Notification notificacion = CrearNotificacionIgnorable();
            notificacion.Text = StringManager.GetString("unpackingservice_notificacion_cargandodatos");
            _logger.Debug("Configurando alarmas y mensajes");
            ActualizarNotificacionActual(notificacion);

            CargarAlarmasMensajesAsync().ContinueWith(t =>
            {
                // The fault is checked first, because reading t.Result on a faulted task would
                // rethrow inside the continuation.
                if (t.IsFaulted)
                {
                    _logger.Debug("Error configurando alarmas y mensajes: {0}", t.Exception);
                    NotificarPreguntaRepetirProceso();
                    RaiseFailed();
                    return;
                }
                int numeroGuardadasLocal = t.Result.NumeroAlarmasConfiguradas;
                int numeroMensajesGuardadas = t.Result.NumeroMensajesConfigurados;
                // Zero saves of both kinds counts as total failure, even when only one list had
                // items.
                if (numeroGuardadasLocal == 0 && numeroMensajesGuardadas == 0)
                {
                    _logger.Debug("No se configuro ningun mensaje ni alarma");
                    NotificarPreguntaRepetirProceso();
                    RaiseFailed();
                    return;
                }
                // Any shortfall is reported as a partial load, yet the chain still advances. For
                // example, 2 of 3 alarms and 2 of 2 messages saved gives the warning text and
                // RaiseCompletedAndNext.
                if (numeroGuardadasLocal < alarmasMensajesData.Alarmas.Count || numeroMensajesGuardadas < alarmasMensajesData.Mensajes.Count)
                {
                    _logger.Debug("Alarmas configuradas {0} de {1}", numeroGuardadasLocal, alarmasMensajesData.Alarmas.Count);
                    _logger.Debug("Mensajes configuradas {0} de {1}", numeroMensajesGuardadas, alarmasMensajesData.Mensajes.Count);
                    Notification notificacionIncompleta = CrearNotificacionIgnorable();
                    notificacionIncompleta.Text = StringManager.GetString("unpackingservice_notificacion_error_alguno");
                    ActualizarNotificacionActual(notificacionIncompleta);
                    RaiseCompletedAndNext();
                }
                else
                {
                    _logger.Debug("Todas las alarmas y mensajes configurados");
                    Notification notificacionCompletada = CrearNotificacionIgnorable();
                    notificacionCompletada.Text = StringManager.GetString("unpackingservice_notificacion_carga_completada");
                    ActualizarNotificacionActual(notificacionCompletada);
                    RaiseCompletedAndNext();
                }
            });
        }

        /// <summary>
        /// Shows the retry question on the chain's current notification and waits for the user's
        /// answer through the notification service's Triggered event.
        /// </summary>
        private void NotificarPreguntaRepetirProceso()
        {
            Notification notificacionReintentar = CrearNotificacionIgnorable();
            notificacionReintentar.Text = StringManager.GetString("unpackingservice_notificacion_error_todo");
            notificacionReintentar.Buttons = NotificationButton.Yes | NotificationButton.No;

            // The handler is declared as null first so the lambda can refer to itself and
            // unsubscribe.
            EventHandler<NotificationResultEventArgs> onResult = null;
            onResult = (s, e) =>
            {
                // Triggered fires for every notification, so answers to any other notification are
                // ignored.
                if (this.Arguments.IdNotification != e.Id)
                {
                    return;
                }
                // The handler is detached before any retry. A retry that fails again then
                // registers a new handler instead of stacking handlers. A "No" answer does nothing
                // more here, because the operation has already raised its failure.
                _notificationService.Triggered -= onResult;
                if (e.Result == NotificationButton.Yes)
                {
                   CargarAlarmasMensajes();
                }
            };

            _notificationService.Triggered += onResult;
            ActualizarNotificacionActual(notificacionReintentar);
        }

        private Task<AlarmasMensajesResult> CargarAlarmasMensajesAsync()
        {
            // Passing TaskScheduler.Default runs the outer task on the thread pool even when the
            // caller is inside another scheduler, so its blocking WaitAll does not hold that
            // scheduler's thread.
            return Task<AlarmasMensajesResult>.Factory.StartNew(() =>
            {
                Task<int> guardadasLocal = ConfigurarAlarmasEnSistemaAsync();
                Task<int> mensajesGuardadas = ConfigurarMensajesEnSistemaAsync();

                // If either configuration task faults, WaitAll throws and faults this task, and
                // neither count is read.
                Task.WaitAll(new Task[] { guardadasLocal, mensajesGuardadas });
                _logger.Debug("Tareas de configuracion de alarmas y mensajes terminadas");

                AlarmasMensajesResult resultado = new AlarmasMensajesResult();
                resultado.NumeroAlarmasConfiguradas = guardadasLocal.Result;
                resultado.NumeroMensajesConfigurados = mensajesGuardadas.Result;
                return resultado;
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// A plain holder for the two counts that the continuation reads.
        /// </summary>
        private class AlarmasMensajesResult
        {
            public int NumeroAlarmasConfiguradas;
            public int NumeroMensajesConfigurados;
        }
    }
}
