using System.ComponentModel;
using System.Windows.Forms;
using EvlaRex.Components.UI.Designers;

namespace EvlaRex.Components.UI
{
    /// <summary>
    /// One page of a PageContainer.
    /// </summary>
    [Designer(typeof(PageDesigner))]
    [ToolboxItem(false)]
    public class Page : Panel
    {
        public Page()
        {
            Dock = DockStyle.Fill;
        }
    }
}
