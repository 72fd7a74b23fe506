/*
 * Four alarm modes numbered 0 to 3: pulse, level, deactivatable and deactivator.
 */
namespace MireTro
{
    public enum ModoAlarma
    {
        Pulso,
        Nivel,
        Desactivable,
        Desactivador
    }
}
