namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Vista general de un sistema, movida por un DashboardController.
    /// </summary>
    public interface IDashboardView : IDialogoView<Controllers.DashboardController>
    {
        /// <summary>
        /// Salidas que ofrecen los combos de salida por defecto de las zonas.
        /// </summary>
        void ConfigurarSalidasDisponibles(MireTro.SalidaZona[] values);
    }
}
