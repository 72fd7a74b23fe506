/*
 * An instant message extended with 16 zone flags, an IDPupitre that defaults to -1, and a
 * TercerHilo flag that starts false.
 */
namespace MireTro
{
    [System.Serializable]
    public class MensajeInstantaneoSonando : MensajeInstantaneo
    {
        public MensajeInstantaneoSonando()
        {
        }

        public bool[] Zonas { get; } = new bool[16];

        public short IDPupitre { get; set; } = -1;

        public bool TercerHilo { get; set; } = false;
    }
}
