namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ArchivosAlarmasTabView.xaml
    /// </summary>
    public partial class ArchivosAlarmasTabView : UserControl {
        public ArchivosAlarmasTabView() {
            InitializeComponent();
        }
    }
}
