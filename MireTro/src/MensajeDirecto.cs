/*
 * Serializable direct-message request holding target zones, relays, an audio ID with its memory
 * flag, and an optional limit in seconds.
 */
using System;

namespace MireTro
{
    [Serializable()]
    public class MensajeDirecto
    {
        /// <summary>
        /// Defaults: audio ID -1 rather than 0, internal memory, 4 relays and 16 zones all off, and
        /// no limit with 0 seconds.
        /// </summary>
        public MensajeDirecto()
        {
            IDAudio = -1;
            MemoriaInterna = true;
            Reles = new bool[4];
            Zonas = new bool[16];
            HayLimiteAudio = false;
            SegundosLimiteAudio = 0;
        }

        public bool[] Zonas { get; set; }

        public int IDAudio { get; set; }

        public bool MemoriaInterna { get; set; }

        public bool[] Reles { get; set; }

        public uint SegundosLimiteAudio { get; set; }

        public bool HayLimiteAudio { get; set; }
    }
}
