namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Reproductor de música de fondo, movido por un ControlReproduccionController.
    /// </summary>
    public interface IControlReproduccionView : IDialogoView<Controllers.ControlReproduccionController>
    {
        void CargarListaCanales();

        void IniciarBindingsConfiguracion();

        void CargarInformacionPistaActual();
    }
}
