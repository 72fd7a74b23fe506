/*
 * Two relay states in declared order, so Abierto is 0, the default value, and Cerrado is 1.
 */
namespace MireTro
{
    public enum EstadoRele
    {
        Abierto, Cerrado
    };
}
