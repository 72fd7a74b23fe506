/*
 * Delegate and arguments for a discovery notification, pairing a DispositivoRedLocal with its
 * RazonDescubrimiento; both are fixed once constructed.
 */
using System;

namespace MireTro
{
    public delegate void DispositivoDescubiertoEventHandler(object sender, DispositivoDescubiertoEventArgs e);

    public class DispositivoDescubiertoEventArgs : EventArgs
    {
        public DispositivoDescubiertoEventArgs(DispositivoRedLocal dispositivo, RazonDescubrimiento razon)
        {
            Dispositivo = dispositivo;
            Razon = razon;
        }

        public DispositivoRedLocal Dispositivo { get; private set; }

        public RazonDescubrimiento Razon { get; private set; }
    }
}
