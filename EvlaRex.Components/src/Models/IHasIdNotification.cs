namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Datos de una operación que reutiliza una notificación; 0 indica que aún no existe.
    /// </summary>
    public interface IHasIdNotification
    {
        int IdNotification { get; set; }
    }
}
