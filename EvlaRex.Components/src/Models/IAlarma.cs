/*
 * Read-only alarma data: an enabled flag, a sensor number and a priority on top of its
 * configuration.
 */
namespace EvlaRex.Components.Models
{
    public interface IAlarma : IConfiguracionAlarma
    {
        bool Activada { get; }

        int NumeroSensor { get; }

        int Prioridad { get; }
    }
}
