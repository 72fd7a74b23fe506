/*
 * Screen-off delays from one minute to two hours; the values are indexes 0 to 7, not minutes, so
 * DiezMinutos is 4.
 */
namespace MireTro
{
    public enum TiempoApagadoPantalla
    {
        UnMinuto,
        DosMinutos,
        TresMinutos,
        CincoMinutos,
        DiezMinutos,
        VeinteMinutos,
        UnaHora,
        DosHoras
    }
}
