using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace EvlaRex.Components.UI.Designers
{
    /// <summary>
    /// Toolbox item for the page container
    /// </summary>
    [Serializable]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class PageContainerToolboxItem : ToolboxItem
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PageContainerToolboxItem()
            : base(typeof(PageContainer))
        {
        }

        /// <summary>
        /// Custom deserializing constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public PageContainerToolboxItem(SerializationInfo info, StreamingContext context)
        {
            // Required for ToolboxItem serialization; the base Deserialize restores the item's
            // stored state.
            Deserialize(info, context);
        }

        /// <summary>
        /// Called when instanciating to toolbox item
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            // One transaction makes dropping the container and its first page a single undo step.
            DesignerTransaction transaction = host.CreateTransaction();
            PageContainer container = (PageContainer)host.CreateComponent(typeof(PageContainer));
            Page page = (Page)host.CreateComponent(typeof(Page));
            // The container starts with one page so it is usable right after being dropped.
            container.Controls.Add(page);
            transaction.Commit();
            // Only the container is returned; the page is reached through its Controls.
            return new IComponent[] { container };
        }
    }
}
