namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Datos de cualquier clase que represente un sistema ZSM
    /// </summary>
    public interface IZsm
    {
        int Id { get; }

        string Nombre { get; }
    }
}
