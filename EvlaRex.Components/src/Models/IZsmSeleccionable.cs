namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Interface de IZsm pero que añade propiedad para indicar si está o no seleccionado
    /// </summary>
    public interface IZsmSeleccionable : IZsm
    {
        bool Seleccionado { get; set; }
    }
}
