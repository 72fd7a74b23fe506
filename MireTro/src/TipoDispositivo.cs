/*
 * Device models numbered 0 to 2 in declared order, so Zsm1000 is 2, with Desconocido fixed at 99.
 */
namespace MireTro
{
    public enum TipoDispositivo
    {
        Zsm1040,
        Zsm1050,
        Zsm1000,
        Desconocido = 99,
    }
}
