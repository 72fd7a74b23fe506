namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SeleccionArchivosView.xaml
    /// </summary>
    public partial class SeleccionArchivosView : UserControl {
        public SeleccionArchivosView() {
            InitializeComponent();
        }
    }
}
