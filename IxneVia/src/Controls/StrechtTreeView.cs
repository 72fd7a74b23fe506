using System.Windows;
using System.Windows.Controls;

namespace IxneVia.Controls
{
    /// <summary>
    /// TreeView that can strech
    /// </summary>
    public class StrechtTreeView : TreeView
    {
        /// <summary>
        /// Return a stretchTreeViewItem to all the items
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every item that is not already a container gets wrapped in a new
            // StretchTreeViewItem.
            return new StretchTreeViewItem();
        }

        /// <summary>
        /// Declares that an item is its own container when it is a StretchTreeViewItem
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that already are StretchTreeViewItem instances are shown as they are, without
            // a wrapper.
            return item is StretchTreeViewItem;
        }

    }
}
