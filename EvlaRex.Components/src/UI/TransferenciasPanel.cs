/*
 * Hosts an embedded XAML transfer-list view in this control. The constructor creates one view
 * model, sets it as the view's data context, and then binds that same view model to the control.
 */
using System.Windows.Controls;
using System.Windows.Forms;
using EvlaRex.Components.ViewModels;

namespace EvlaRex.Components.UI
{
    public partial class TransferenciasPanel : XamlEmbededUserControl
    {
        #region Constructores

        public TransferenciasPanel()
        {
            InitializeComponent();
            var listaTransferenciasViewModel = new ListaTransferenciasViewModel();
            // The hosted view must be in place before BindToUserControl hooks its Unloaded event.
            EmbededChild = new Views.Xaml.ListaTransferenciasView { DataContext = listaTransferenciasViewModel };
            MvvmAssembler.BindToUserControl(this, listaTransferenciasViewModel);
        }

        #endregion
    }
}
