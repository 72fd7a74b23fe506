using System;

namespace MireTro
{
    public class TransferenciaEventArgs : EventArgs
    {
        public TransferenciaEventArgs(ITransferencia transferencia)
        {
            Transferencia = transferencia;
        }

        public ITransferencia Transferencia { get; private set; }
    }
}
