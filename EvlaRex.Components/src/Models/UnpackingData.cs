using System.Collections.Generic;
using System.Linq;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Lo que se carga de un paquete (Path) en cada uno de los sistemas indicados.
    /// </summary>
    public class UnpackingData
    {
        public UnpackingData(IEnumerable<int> sistemas, string path)
        {
            Sistemas = sistemas.ToArray();
            Path = path;
        }

        public int[] Sistemas { get; private set; }

        public string Path { get; private set; }

        /// <summary>
        /// Formatear cada sistema en modo usuario antes de cargar.
        /// </summary>
        public bool Formatear { get; set; }

        public IList<IAlarma> Alarmas { get; set; } = new IAlarma[0];

        public IList<IMensajeProgramado> Mensajes { get; set; } = new IMensajeProgramado[0];

        public IEnumerable<string> ArchivosAlarmasExtras { get; set; } = new string[0];

        public IEnumerable<string> ArchivosMensajesExtras { get; set; } = new string[0];

        public IEnumerable<string> CarpetasMusicaFondo { get; set; } = new string[0];
    }
}
