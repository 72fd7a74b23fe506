namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ArchivosBgmTabView.xaml
    /// </summary>
    public partial class ArchivosBgmTabView : UserControl {
        public ArchivosBgmTabView() {
            InitializeComponent();
        }
    }
}
