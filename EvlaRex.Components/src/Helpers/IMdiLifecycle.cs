namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Interface para el control del ciclo de vida de un MDI
    /// </summary>
    public interface IMdiLifecycle
    {
        /// <summary>
        /// Método llamado cuando se activa la ventana
        /// </summary>
        void ActivateMdi();

        /// <summary>
        /// Método llamado cuando se desactiva la ventana
        /// </summary>
        void DeactivateMdi();

        /// <summary>
        /// Método llamado cuando se pide cerrar el formulario
        /// </summary>
        /// <returns>True si debe cerrarse</returns>
        bool RequestClose();
    }
}
