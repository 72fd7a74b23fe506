namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Mensaje que avisa de que un elemento se ha activado o desactivado.
    /// </summary>
    public class ItemActivation<T>
    {
        public ItemActivation(bool activated, T item)
        {
            Activated = activated;
            Item = item;
        }

        public bool Activated { get; private set; }

        public T Item { get; private set; }
    }
}
