namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// A view model that is asked to close when the screen holding it closes.
    /// </summary>
    public interface IClose
    {
        void TryClose();
    }
}
