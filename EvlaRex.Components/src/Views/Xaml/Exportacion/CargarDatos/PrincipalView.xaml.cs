namespace EvlaRex.Components.Views.Xaml.Exportacion.CargarDatos {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PrincipalView.xaml
    /// </summary>
    public partial class PrincipalView : UserControl {
        public PrincipalView() {
            InitializeComponent();
        }
    }
}
