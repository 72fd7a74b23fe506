/*
 * Fluent builder that queues one GuardarAlarmaEnZsmOperation per alarm change and then runs the
 * whole list against a Wzsm1040 through an OperationsWatcher. Removals and desactivators are not
 * separate operations; they are alarms with particular field values written for a sensor. Start
 * connects the watcher's Completed and Failed events to the optional callbacks set with
 * AccionCompletado and AccionFallo. Those callbacks are read only when the watcher finishes.
 */
using System;
using System.Collections.Generic;
using EvlaRex.Components.Operations;
using EvlaRex.Components.Services.Operations;
using MireTro;

namespace EvlaRex.Components.Services
{
    public class GuardarAlarmasDirector : IGuardarAlarmasDirector
    {
        private readonly List<ChainedOperationBase<Wzsm1040>> _operations = new List<ChainedOperationBase<Wzsm1040>>();
        private OperationsWatcher<Wzsm1040> _operationsWatcher;
        private Action _onCompleted;
        private Action _onFailed;

        #region

        public IGuardarAlarmasDirector AddAlarma(Alarma alarma)
        {
            _operations.Add(new GuardarAlarmaEnZsmOperation(alarma));
            return this;
        }

        public IGuardarAlarmasDirector RemoveAlarma(Alarma alarma)
        {
            return RemoveAlarma(alarma.Sensor);
        }


        public IGuardarAlarmasDirector RemoveAlarma(ushort indiceSensor)
        {
            // A removal saves a cleared alarm for that sensor, with HayAlarma and Activada false
            // and the Pulso mode.
            var noAlarma = new Alarma
            {
                HayAlarma = false,
                Activada = false,
                Sensor = indiceSensor,
                Modo = ModoAlarma.Pulso
            };
            return AddAlarma(noAlarma);
        }

        public IGuardarAlarmasDirector AddDesactivador(ushort numeroSensor, ushort sensorDesactivado)
        {
            // A desactivador is an alarm on numeroSensor in Desactivador mode that points at
            // sensorDesactivado, with Activada left at its default.
            var alarmaConDesactivador = new Alarma
            {
                HayAlarma = true,
                Sensor = numeroSensor,
                SensorDesactivable = sensorDesactivado,
                Modo = ModoAlarma.Desactivador
            };
            return AddAlarma(alarmaConDesactivador);
        }

        public IGuardarAlarmasDirector RemoveDesactivador(ushort numeroSensor)
        {
            // Works the same way as RemoveAlarma: the desactivador is cleared by writing a cleared
            // alarm on that sensor.
            return RemoveAlarma(numeroSensor);
        }

        public IGuardarAlarmasDirector AccionCompletado(Action completado)
        {
            _onCompleted = completado;
            return this;
        }

        public IGuardarAlarmasDirector AccionFallo(Action fallado)
        {
            _onFailed = fallado;
            return this;
        }

        public void Start(Wzsm1040 sistema)
        {
            _operationsWatcher = new OperationsWatcher<Wzsm1040>(_operations);
            _operationsWatcher.Completed += _operationsWatcher_Completed;
            _operationsWatcher.Failed += _operationsWatcher_Failed;
            _operationsWatcher.Start(sistema);
        }

        private void _operationsWatcher_Failed(object sender, EventArgs e)
        {
            // Both handlers are detached whichever event fires first, so at most one callback runs
            // for each watcher.
            _operationsWatcher.Completed -= _operationsWatcher_Completed;
            _operationsWatcher.Failed -= _operationsWatcher_Failed;
            if (null != _onFailed) _onFailed();
        }

        private void _operationsWatcher_Completed(object sender, EventArgs e)
        {
            _operationsWatcher.Completed -= _operationsWatcher_Completed;
            _operationsWatcher.Failed -= _operationsWatcher_Failed;
            if (null != _onCompleted) _onCompleted();
        }

        #endregion
    }
}
