using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace EvlaRex.Components.UI.Xaml
{
	/// <summary>
	/// Interaction logic for DataGridEx.xaml
	/// </summary>
	public partial class DataGridEx : DataGrid
	{
		/// <summary>
		/// Builds the empty grid declared in DataGridEx.xaml.
		/// </summary>
		public DataGridEx()
		{
			InitializeComponent();
		}
	}

}
