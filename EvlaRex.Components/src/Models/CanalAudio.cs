using System.ComponentModel;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Canal de música de fondo: un directorio del sistema con sus pistas.
    /// </summary>
    public class CanalAudio
    {
        public CanalAudio(string nombre)
        {
            Nombre = nombre;
            Pistas = new BindingList<PistaAudio>();
        }

        public string Nombre { get; private set; }

        public BindingList<PistaAudio> Pistas { get; private set; }
    }
}
