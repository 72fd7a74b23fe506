namespace EvlaRex.Components.Models.Updates
{
    /// <summary>
    /// Petición de actualizar el sistema ID con el archivo de firmware indicado.
    /// </summary>
    public class UpdateRequest
    {
        public int ID { get; set; }

        public string Firmwarepath { get; set; }
    }
}
