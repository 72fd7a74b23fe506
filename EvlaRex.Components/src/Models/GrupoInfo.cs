namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Grupo de dispositivos de la tabla "grupos"; DwColor es el color ARGB guardado (0 sin color).
    /// </summary>
    public class GrupoInfo
    {
        public int Id { get; set; }

        public string Nombre { get; set; }

        public int DwColor { get; set; }
    }
}
