using System.ComponentModel;
using System.Windows.Forms;
using EvlaRex.Components.UI.Designers;

namespace EvlaRex.Components.UI
{
    /// <summary>
    /// A panel whose content goes in PanelContainer.
    /// </summary>
    [Designer(typeof(CollapsablePanelDesigner))]
    public class CollapsablePanel : UserControl
    {
        public CollapsablePanel()
        {
            PanelContainer = new Panel { Dock = DockStyle.Fill, Name = "PanelContainer" };
            Controls.Add(PanelContainer);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel PanelContainer { get; private set; }
    }
}
