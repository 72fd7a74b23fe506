namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SeleccionCarpetasView.xaml
    /// </summary>
    public partial class SeleccionCarpetasView : UserControl {
        public SeleccionCarpetasView() {
            InitializeComponent();
        }
    }
}
