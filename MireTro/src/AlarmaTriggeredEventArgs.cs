/*
 * Event delegate and arguments that carry a single alarm sensor number, fixed at construction.
 */
using System;

namespace MireTro
{
    public delegate void AlarmaEventHandler(object sender, AlarmaEventArgs e);

    public class AlarmaEventArgs : EventArgs
    {
        public readonly short Sensor;

        public AlarmaEventArgs(short id)
        {
            Sensor = id;
        }
    }
}
