/*
 * Why a device was discovered: by a scan (0) or on starting now (1).
 */
namespace MireTro
{
    public enum RazonDescubrimiento
    {
        Escaneo,
        IniciadoAhora
    }
}
