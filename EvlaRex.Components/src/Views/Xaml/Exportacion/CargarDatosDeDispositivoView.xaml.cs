namespace EvlaRex.Components.Views.Xaml.Exportacion {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CargarDatosDeDispositivoView.xaml
    /// </summary>
    public partial class CargarDatosDeDispositivoView : UserControl {
        public CargarDatosDeDispositivoView() {
            InitializeComponent();
        }
    }
}
