namespace EvlaRex.Components.Views.Xaml {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GestorArchivosZsmView.xaml
    /// </summary>
    public partial class GestorArchivosZsmView : UserControl {
        public GestorArchivosZsmView() {
            InitializeComponent();
            // Each tab shows the view that ViewModelResolver maps its view model to
            // (ArchivosBgmTabViewModel -> ArchivosBgmTabView, ...).
            filesTabControl.ContentTemplateSelector = MvvmTemplateSelector.Instance;
            // Creates an Application when none exists, for example when the view is hosted from
            // Windows Forms, so that Application.Current is not null afterwards.
            if (System.Windows.Application.Current == null) {
                var app = new Application();
            }
        }
    }
}
