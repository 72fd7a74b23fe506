namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Delegado para el evento de formulario añadido al gestor de ventanas
    /// </summary>
    public delegate void FormAddedEventHandler(object sender, FormAddedEventArgs e);
}
