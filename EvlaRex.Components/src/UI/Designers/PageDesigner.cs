/*
 * Designs a page placed inside a page container. While its parent is a page container, it removes
 * four layout properties from the property grid. It allows a page to be dropped only into a page
 * container. It also merges the container designer's verbs into its own, so the add and remove
 * page commands appear when the page itself is selected. The parent designer is looked up through
 * the designer host on every read of the verbs.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace EvlaRex.Components.UI.Designers
{
    /// <summary>
    /// Page designer
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class PageDesigner : ParentControlDesigner
    {
        #region Protected methods
        /// <summary>
        /// Prefiltering properties before standard processing
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Only a page whose parent is a page container loses these properties; elsewhere the
            // property grid stays complete.
            if (this.ParentComponent is PageContainer)
            {
                string[] props = new string[] { "Dock", "Padding", "Size", "Location" };
                foreach (string prop in props)
                {
                    if (properties.Contains(prop))
                        properties.Remove(prop);
                }
            }
        }

        /// <summary>
        /// Gets the parent's designer
        /// </summary>
        /// <returns></returns>
        private PageContainerDesigner GetParentDesigner()
        {
            if (Control == null || Control.Parent == null)
                return null;
            IDesignerHost s = (IDesignerHost)GetService(typeof(IDesignerHost));
            if (s == null)
                return null;
            // CanBeParentedTo admits only page container parents, so the parent's designer is cast
            // to PageContainerDesigner.
            return (PageContainerDesigner)s.GetDesigner(Control.Parent);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Provides designer verbs to ourself and to our parent
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // A new collection is built on each read, so the parent's verbs appear with their
                // current enabled state.
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.AddRange(base.Verbs);
                PageContainerDesigner parent = GetParentDesigner();
                if (parent != null)
                    verbs.AddRange(parent.Verbs);
                return verbs;
            }
        }
        #endregion

        #region IDesigner methods
        /// <summary>
        /// Can parent this designer to
        /// </summary>
        /// <param name="parentDesigner"></param>
        /// <returns></returns>
        public override bool CanBeParentedTo(IDesigner parentDesigner)
        {
            return parentDesigner != null && parentDesigner.Component is PageContainer;
        }
        #endregion
    }
}
