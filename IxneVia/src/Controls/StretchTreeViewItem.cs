using System.Windows;
using System.Windows.Controls;

namespace IxneVia.Controls
{
    /// <summary>
    /// TreeViewItem whose header fills the width, used as container by StrechtTreeView
    /// </summary>
    public class StretchTreeViewItem : TreeViewItem
    {
        public StretchTreeViewItem()
        {
            Loaded += StretchTreeViewItem_Loaded;
        }

        /// <summary>
        /// The default template puts the header in an Auto column: it becomes the star column
        /// </summary>
        private void StretchTreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (VisualChildrenCount == 0) return;

            var grid = GetVisualChild(0) as Grid;
            if (grid == null || grid.ColumnDefinitions.Count != 3) return;

            grid.ColumnDefinitions.RemoveAt(2);
            grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Children are stretchTreeViewItem too
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchTreeViewItem;
        }
    }
}
