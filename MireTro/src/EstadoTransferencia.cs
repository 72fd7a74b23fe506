/*
 * Six transfer states numbered 0 to 5 in declared order, so Pendiente is the default value zero
 * and Error is 5.
 */
namespace MireTro
{
    public enum EstadoTransferencia
    {
        Pendiente,
        Pausada,
        Iniciada,
        Terminada,
        Cancelada,
        Error
    }
}
