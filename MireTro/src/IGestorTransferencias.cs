/*
 * Contract for a manager that holds transfers and finds them by system or by id. It inserts
 * batches, clears its queue, and pauses, cancels or resumes a transfer by id. Each stage in a
 * transfer's life is published through its own event, whose handlers receive only the event args.
 */
using System.Collections.Generic;

namespace MireTro{
    public interface IGestorTransferencias
    {
        ITransferenciasCollection Transferencias { get; }

        IList<ITransferencia> TransferenciasDeSistema(short idSistema);

        ITransferencia TransferenciaPorId (int idTransferencia);

        void InsertarTransferencias(IList<ITransferencia> transferencias);

        void LimpiarCola ();



		bool PausarTransferencia(int idTransferencia);

		bool CancelarTransferencia(int idTransferencia);

		bool ReanudarTransferencia(int idTransferencia);

		event TransferenciaEventHandler TransferenciaIniciada;

		event TransferenciaEventHandler TransferenciaTerminada;

		event TransferenciaEventHandler ProgresoTransferenciaCambio;

		event TransferenciaEventHandler TransferenciaCancelada;

		event TransferenciaEventHandler TransferenciaPausada;

		event TransferenciaEventHandler TransferenciaReanudada;

    }
}
