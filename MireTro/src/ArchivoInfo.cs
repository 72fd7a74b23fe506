/*
 * Serializable file descriptor holding a name, a numeric ID that starts at -1 until set, and a
 * memory-location flag.
 */
using System;

namespace MireTro
{
    [Serializable()]
    public class ArchivoInfo
    {
        public string Nombre { get; set; }

        public short ID { get; set; } = -1;

        public bool MemoriaInterna { get; set; }

        public ArchivoInfo()
        {
        }
    }
}
