namespace EvlaRex.Components.ErrorHandling
{
    /// <summary>
    /// Interface de la vista para envio de informe de excepción
    /// </summary>
    public interface IEnvioInformeView
    {
        /// <summary>
        /// Texto a mostrar como información en el informe
        /// </summary>
        string TextoInforme { get; set; }

        /// <summary>
        /// Texto con el título para el icono de la aplicación
        /// </summary>
        string Titulo { get; set; }

 
        /// <summary>
        /// Ends the application once the report view is done.
        /// </summary>
        void TerminarAplicacion();
    }
}
