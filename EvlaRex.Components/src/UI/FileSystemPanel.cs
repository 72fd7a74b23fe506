/*
 * Windows Forms wrapper that hosts a WPF FileExplorer in an ElementHost and passes its Entries
 * collection straight through.
 */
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
		
		public RemoteEntriesCollection Entries	{
			get { return fileExplorer1.Entries; }
			set { fileExplorer1.Entries = value; }
		}
	}
}
