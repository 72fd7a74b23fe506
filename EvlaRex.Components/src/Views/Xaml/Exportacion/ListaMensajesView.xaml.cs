namespace EvlaRex.Components.Views.Xaml.Exportacion {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ListaMensajesView.xaml
    /// </summary>
    public partial class ListaMensajesView : UserControl {
        public ListaMensajesView() {
            InitializeComponent();
        }
    }
}
