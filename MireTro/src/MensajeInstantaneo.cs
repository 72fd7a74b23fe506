/*
 * Serializable instant message holding its own ID, the file ID it uses, and whether that file is
 * in internal memory.
 */
namespace MireTro
{
    [System.Serializable]
    public class MensajeInstantaneo
    {
        public MensajeInstantaneo()
        {
        }

        public short ID { get; set; }

        public short IDArchivo { get; set; }

        public bool MemoriaInterna { get; set; }
    }
}
