namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Elemento con el nombre que se muestra para él.
    /// </summary>
    public class NamedItem<T>
    {
        public string Name { get; set; }

        public T Item { get; set; }
    }
}
