using System.Collections.Generic;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Lo que se exporta de un sistema a un paquete: alarmas, mensajes, archivos sueltos y carpetas
    /// de música de fondo. Sin PathDestino se pregunta al usuario dónde guardar.
    /// </summary>
    public class PackingData
    {
        public int IdSistema { get; set; }

        public IEnumerable<IAlarma> Alarmas { get; set; } = new IAlarma[0];

        public IEnumerable<IMensajeProgramado> Mensajes { get; set; } = new IMensajeProgramado[0];

        public IEnumerable<string> ArchivosAlarmasExtras { get; set; } = new string[0];

        public IEnumerable<string> ArchivosMensajesExtras { get; set; } = new string[0];

        public IEnumerable<string> CarpetasMusicaFondo { get; set; } = new string[0];

        public string PathDestino { get; set; }
    }
}
