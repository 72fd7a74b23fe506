namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Envío de archivos a varios sistemas, movido por un EnvioMultipleController.
    /// </summary>
    public interface IEnvioMultipleView : IDialogoView<Controllers.EnvioMultipleController>
    {
    }
}
