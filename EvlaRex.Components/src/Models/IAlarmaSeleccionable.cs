namespace EvlaRex.Components.Models
{
    public interface IAlarmaSeleccionable : IAlarma, IModeloSeleccionable
    {
    }
}
