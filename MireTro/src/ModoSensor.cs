/*
 * Sensor trigger mode: short circuit (value 0) or open circuit (value 1).
 */
namespace MireTro
{
    public enum ModoSensor
    {
        Cortocircuito,
        CircuitoAbierto
    }
}
