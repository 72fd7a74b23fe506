using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Pista de música de fondo de un sistema, tal como la lista el control de reproducción.
    /// </summary>
    public class PistaAudio : ModeloNotificable
    {
        private bool _estaReproduciendo;

        public PistaAudio(IArchivoRemoto archivoRemoto)
        {
            ArchivoRemoto = archivoRemoto;
        }

        public IArchivoRemoto ArchivoRemoto { get; private set; }

        public string Nombre
        {
            get { return ArchivoRemoto.Nombre; }
        }

        public bool EstaReproduciendo
        {
            get { return _estaReproduciendo; }
            set { SetProperty(ref _estaReproduciendo, value); }
        }
    }
}
