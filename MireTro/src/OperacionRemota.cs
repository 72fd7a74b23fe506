/*
 * Kinds of remote operation; the last two share a line but still number 6 and 7.
 */
namespace MireTro
{
    public enum OperacionRemota
    {
        MensajeCreado,
        AlarmaEditada,
        ConfiguracionGuardada,
        PistaBorrada,
        MensajeBorrado,
        MensajeEditado,
        InstantaneoCreado, InstantaneoBorrado
    }
}
