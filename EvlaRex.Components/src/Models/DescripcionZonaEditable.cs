using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Zona de un sistema cuyo estado actualiza el que la muestra (DashboardController).
    /// </summary>
    public class DescripcionZonaEditable : ModeloNotificable, IDescripcionZonaEditable
    {
        private bool _disponible;
        private string _nombreZona = "";
        private TipoSalidaZona _tipoSalida;
        private string _nombre = "";
        private SalidaZona _salidaPorDefecto;

        public DescripcionZonaEditable(int zona)
        {
            Zona = zona;
        }

        public int Zona { get; private set; }

        public bool Disponible
        {
            get { return _disponible; }
            set { SetProperty(ref _disponible, value); }
        }

        public string NombreZona
        {
            get { return _nombreZona; }
            set { SetProperty(ref _nombreZona, value); }
        }

        public TipoSalidaZona TipoSalida
        {
            get { return _tipoSalida; }
            set { SetProperty(ref _tipoSalida, value); }
        }

        public string Nombre
        {
            get { return _nombre; }
            set { SetProperty(ref _nombre, value); }
        }

        public SalidaZona SalidaPorDefecto
        {
            get { return _salidaPorDefecto; }
            set { SetProperty(ref _salidaPorDefecto, value); }
        }
    }
}
