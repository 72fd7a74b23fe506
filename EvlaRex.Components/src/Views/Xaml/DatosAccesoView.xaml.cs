namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DatosAccesoView.xaml
    /// </summary>
    public partial class DatosAccesoView : UserControl {
        public DatosAccesoView() {
            InitializeComponent();
        }
    }
}
