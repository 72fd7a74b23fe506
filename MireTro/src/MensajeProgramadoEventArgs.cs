/*
 * Event arguments carrying one scheduled message's ID, read-only after construction.
 */
using System;

namespace MireTro
{
    public class MensajeProgramadoEventArgs : EventArgs
    {
        public readonly short IdMensaje;

        public MensajeProgramadoEventArgs(short id)
        {
            IdMensaje = id;
        }
    }
}
