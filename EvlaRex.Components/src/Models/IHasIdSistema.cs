namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Datos de una operación que trabaja sobre un sistema.
    /// </summary>
    public interface IHasIdSistema
    {
        int IdSistema { get; }
    }
}
