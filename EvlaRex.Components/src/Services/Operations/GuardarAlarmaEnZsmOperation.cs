/*
 * Saves one alarm to a Wzsm1040 system as a chained step. The step completes only when the
 * system's AlarmaGuardada event reports that alarm's sensor, and it fails when GuardarAlarma
 * returns false or the event reports a negative sensor.
 */
using MireTro;

namespace EvlaRex.Components.Services.Operations
{
    internal class GuardarAlarmaEnZsmOperation : EvlaRex.Components.Operations.ChainedOperationBase<Wzsm1040>
    {
        private readonly Alarma _alarma;

        public GuardarAlarmaEnZsmOperation(Alarma alarma)
        {
            _alarma = alarma;
        }

        protected override void OnCanceled()
        {
        }

        protected override void OnStarted()
        {
            // The handler is subscribed before the call, so an event raised during GuardarAlarma
            // is not missed.
            Arguments.AlarmaGuardada += _sistema_AlarmaGuardada;
            bool llamadaCorrecta = Arguments.GuardarAlarma(_alarma);
            if(!llamadaCorrecta)
            {
                Arguments.AlarmaGuardada -= _sistema_AlarmaGuardada;
                RaiseFailed();
            }
        }

        /// <summary>
        /// Events for other non-negative sensors are ignored, and the handler stays attached until
        /// this alarm's sensor or a failure arrives.
        /// </summary>
        private void _sistema_AlarmaGuardada(object sender, AlarmaEventArgs e)
        {
            // A negative sensor means a failed save; the handler is removed in that case.
            if (e.Sensor < 0)
            {
                Arguments.AlarmaGuardada -= _sistema_AlarmaGuardada;
                RaiseFailed();
            }
            else if (e.Sensor == _alarma.Sensor)
            {
                Arguments.AlarmaGuardada -= _sistema_AlarmaGuardada;
                RaiseCompletedAndNext();
            }
        }
    }
}
