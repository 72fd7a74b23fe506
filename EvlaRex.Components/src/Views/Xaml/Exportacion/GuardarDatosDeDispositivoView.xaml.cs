namespace EvlaRex.Components.Views.Xaml.Exportacion {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GuardarDatosDeDispositivoView.xaml
    /// </summary>
    public partial class GuardarDatosDeDispositivoView : UserControl {
        public GuardarDatosDeDispositivoView() {
            InitializeComponent();
        }
    }
}
