/*
 * Runs a user-mode format of the system as a chained step. The step subscribes to the formatter's
 * completed and failed events, starts the format, and advances or fails the chain when one of the
 * two events fires, after detaching both handlers.
 */
using MireTro;
using System;

namespace EvlaRex.Components.Services.Operations
{
    public class UserFormatOperation : UnpackingOperation
    {
        private IFormateadorZsm _formateador;
        protected override void OnCanceled()
        {
        }

        protected override void OnStarted()
        {
            Wzsm1040 sistema = Repository.SistemaPorID(IdSistema);
            _formateador = sistema.Formateador;
            // Both handlers are attached before FormatearModoUsuario, so an event raised during
            // the call is not missed.
            _formateador.FormateoCompletado += _formateador_FormateoCompletado;
            _formateador.FormateoFallo += _formateador_FormateoFallo;
            _formateador.FormatearModoUsuario();
        }

        private void _formateador_FormateoFallo(object sender, EventArgs e)
        {
            LimpiarFormateador();
            RaiseFailed();
        }

        private void _formateador_FormateoCompletado(object sender, EventArgs e)
        {
            LimpiarFormateador();
            RaiseCompletedAndNext();
        }

        /// <summary>
        /// Detaching both handlers means a later event cannot advance or fail the chain a second
        /// time, and clearing the field releases the formatter.
        /// </summary>
        private void LimpiarFormateador()
        {
            _formateador.FormateoCompletado -= _formateador_FormateoCompletado;
            _formateador.FormateoFallo -= _formateador_FormateoFallo;
            _formateador = null;
        }
    }
}
