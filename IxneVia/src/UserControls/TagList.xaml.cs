/*
 * A user control whose only code loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxneVia.UserControls
{
    public partial class TagList : UserControl
    {
        public TagList()
        {
            InitializeComponent();
        }
    }
}
