/*
 * Exposes the stored alarms, whether one is active and its number, saves a new alarm or cancels
 * the current one, and declares events for saving, list changes, sounding and stopping.
 */
namespace MireTro
{
    public interface IControlAlarmas
    {
        bool AlarmaActiva { get; }
        Alarma[] Alarmas { get; }
        bool GuardarAlarma(Alarma alarma);
        int NumeroAlarmaActiva();
        bool CancelarAlarmaActual();

        event AlarmaEventHandler AlarmaGuardada;
        event System.EventHandler CambioAlarmas;
        event System.EventHandler AlarmaSonando;
        event System.EventHandler AlarmaParada;
    }
}
