namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SeleccionDispositivoRedView.xaml
    /// </summary>
    public partial class SeleccionDispositivoRedView : Window {
        public SeleccionDispositivoRedView() {
            InitializeComponent();
        }
    }
}
