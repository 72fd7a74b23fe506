namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Un ZSM con una etiqueta (p. ej. el grupo por el que aparece en una lista).
    /// </summary>
    public class TaggedZsm : IZsm
    {
        public int Id { get; private set; }

        public string Nombre { get; private set; }

        public string Tag { get; private set; }

        public static TaggedZsm Create(IZsm zsm, string tag)
        {
            return new TaggedZsm { Id = zsm.Id, Nombre = zsm.Nombre, Tag = tag };
        }
    }
}
