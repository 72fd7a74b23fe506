/*
 * Reports the outcome of a remote operation. The ID doubles as the error signal: id -1 sets Error
 * true, while 0 or higher leaves it false.
 */
using System;

namespace MireTro
{
    public class OperacionRemotaEventArgs : EventArgs
    {
        public readonly OperacionRemota Operacion;
        public readonly bool Error;
        public readonly int Id;

        public OperacionRemotaEventArgs(OperacionRemota operacion, int id) : base()
        {
            Operacion = operacion;
            Error = id < 0;
            Id = id;
        }
    }
}
