namespace EvlaRex.Components.Views
{
    /// <summary>
    /// A dialog that is handed its controller of type T.
    /// </summary>
    public interface IDialogoView<T> : IDialogoView
    {
        void SetControlador(T controlador);
    }
}
