namespace EvlaRex.Components.Views.Xaml.Exportacion.CargarDatos {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AlarmasView.xaml
    /// </summary>
    public partial class AlarmasView : UserControl {
        public AlarmasView() {
            InitializeComponent();
        }
    }
}
