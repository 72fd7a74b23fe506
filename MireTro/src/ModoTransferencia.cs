/*
 * Transfer mode, serial or block; Serie is the default value zero.
 */
namespace MireTro
{
    public enum ModoTransferencia
    {
        Serie, 
        Bloque
    }
}
