using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using EvlaRex.Components.UI.Designers;

namespace EvlaRex.Components.UI
{
    /// <summary>
    /// Holds Pages and shows only the selected one.
    /// </summary>
    [Designer(typeof(PageContainerDesigner))]
    [ToolboxItem(typeof(PageContainerToolboxItem))]
    public class PageContainer : Panel
    {
        private Page _selectedPage;

        public event EventHandler SelectedPageChanged;

        [Editor(typeof(PageContainerSelectedPageEditor), typeof(UITypeEditor))]
        public Page SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage == value)
                    return;
                _selectedPage = value;
                foreach (Control page in Controls)
                    page.Visible = page == _selectedPage;
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The first page added is the one shown.
            if (_selectedPage == null)
                SelectedPage = e.Control as Page;
            else
                e.Control.Visible = false;
        }
    }
}
