using System.Collections.ObjectModel;
using MireTro;

namespace EvlaRex.Components.ViewModels.ControlReproduccion
{
    /// <summary>
    /// Control de reproducción común a un grupo de sistemas.
    /// </summary>
    public class ControlReproduccionComunViewModel : BaseViewModel
    {
        public ControlReproduccionComunViewModel()
        {
            Dispositivos = new ObservableCollection<Wzsm1040>();
        }

        public ObservableCollection<Wzsm1040> Dispositivos { get; private set; }

        public void AddDevice(Wzsm1040 dispositivo)
        {
            Dispositivos.Add(dispositivo);
        }
    }
}
