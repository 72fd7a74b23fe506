namespace EvlaRex.Components.Models.Messages
{
    /// <summary>
    /// Mensaje con la configuración de alarma asignada a un sensor.
    /// </summary>
    public class AsignacionAlarma
    {
        public AsignacionAlarma(int indiceSensor, IAlarma configuracion, string nombre)
        {
            IndiceSensor = indiceSensor;
            Configuracion = configuracion;
            Nombre = nombre;
        }

        public int IndiceSensor { get; private set; }

        public IAlarma Configuracion { get; private set; }

        public string Nombre { get; private set; }
    }
}
