/*
 * Event arguments carrying the ID of one instant message, read-only after construction.
 */
using System;

namespace MireTro
{
    public class InstantaneoEventArgs : EventArgs
    {
        public readonly short IdInstantaneo;

        public InstantaneoEventArgs(short id)
        {
            IdInstantaneo = id;
        }
    }
}
