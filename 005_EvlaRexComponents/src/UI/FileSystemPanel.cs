using System.Windows;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.UI
{
	public partial class FileSystemPanel : System.Windows.Forms.UserControl
	{
		public FileSystemPanel()
		{
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Returns null when the explorer's DataContext holds another type.
		/// </summary>
		public RemoteEntriesCollection Entries	{
			get { return fileExplorer1.DataContext as RemoteEntriesCollection; }
			set { fileExplorer1.DataContext = value; }
		}
	}
}
