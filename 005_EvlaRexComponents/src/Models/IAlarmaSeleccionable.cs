namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Alarma que se puede marcar para una operación (UI.SelectorAlarma).
    /// </summary>
    public interface IAlarmaSeleccionable : IAlarma
    {
        bool Seleccionado { get; set; }
    }
}
