namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ResumenDatosView.xaml
    /// </summary>
    public partial class ResumenDatosView : UserControl {
        public ResumenDatosView() {
            InitializeComponent();
        }
    }
}
