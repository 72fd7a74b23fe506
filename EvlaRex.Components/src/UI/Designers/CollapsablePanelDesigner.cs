/*
 * Designer that, after base initialization, calls EnableDesignMode on the PanelContainer of a
 * CollapsablePanel under that name, so the inner container can be edited at design time.
 */
using System.Windows.Forms.Design;

namespace EvlaRex.Components.UI.Designers
{
    public class CollapsablePanelDesigner : ParentControlDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            if (Control is CollapsablePanel)
            {
                EnableDesignMode(((CollapsablePanel)Control).PanelContainer, "PanelContainer");
            }
        }
    }
}
