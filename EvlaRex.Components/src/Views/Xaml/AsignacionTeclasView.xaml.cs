namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AsignacionTeclasView.xaml
    /// </summary>
    public partial class AsignacionTeclasView : UserControl {
        public AsignacionTeclasView() {
            InitializeComponent();
        }
    }
}
