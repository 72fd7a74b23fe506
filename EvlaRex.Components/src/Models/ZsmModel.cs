namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Identificación simple de un dispositivo: id y nombre.
    /// </summary>
    public class ZsmModel : IZsm
    {
        public int Id { get; set; }

        public string Nombre { get; set; }
    }
}
