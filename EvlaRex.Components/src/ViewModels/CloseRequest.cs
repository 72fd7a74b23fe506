namespace EvlaRex.Components.ViewModels
{
    /// <summary>
    /// How a view model asks its window to close: Accept and Cancel set the dialog result.
    /// </summary>
    public enum CloseRequest
    {
        Accept,
        Cancel,
        Error
    }
}
