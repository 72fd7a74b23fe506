using System.ComponentModel.Design;
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace EvlaRex.Components.UI.Designers
{
    /// <summary>
    /// Page selection editor for the page container's SelectedPage property
    /// </summary>
    public class PageContainerSelectedPageEditor : ObjectSelectorEditor
    {
        /// <summary>
        /// Fills the selector with data for selection
        /// </summary>
        /// <param name="selector">the selector ctrl</param>
        /// <param name="context">current context</param>
        /// <param name="serviceProvider">current service provider</param>
        protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider serviceProvider)
        {
            // The base call runs first; pages are then appended as nodes named by their component
            // Name.
            base.FillTreeWithData(selector, context, serviceProvider);
            PageContainer container = context.Instance as PageContainer;
            // Assumes every child of the container is a Page; any other control type makes the
            // cast in this loop throw.
            foreach (Page page in container.Controls)
            {
                SelectorNode node = new SelectorNode(page.Name, page);
                selector.Nodes.Add(node);
                // Preselects the node of the current SelectedPage so the drop-down opens on it.
                if (page == container.SelectedPage)
                    selector.SelectedNode = node;
            }
        }
    }
}
