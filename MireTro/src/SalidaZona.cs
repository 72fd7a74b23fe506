/*
 * Zone output source: no audio (0), auxiliary input (1) or background music (2).
 */
namespace MireTro
{
    public enum SalidaZona
    {
        NoAudio,
        EntradaAuxiliar,
        MusicaFondo
    }
}
