namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ArchivosMensajesTabView.xaml
    /// </summary>
    public partial class ArchivosMensajesTabView : UserControl {
        public ArchivosMensajesTabView() {
            InitializeComponent();
        }
    }
}
