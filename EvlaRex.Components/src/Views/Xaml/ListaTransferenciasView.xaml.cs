namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ListaTransferenciasView.xaml
    /// </summary>
    public partial class ListaTransferenciasView : UserControl {
        public ListaTransferenciasView() {
            InitializeComponent();
        }
    }
}
