using System.Windows;
using System.Windows.Forms.Integration;

namespace EvlaRex.Components.UI
{
	/// <summary>
	/// Windows Forms form that hosts a single WPF element, filling the whole form through an
	/// ElementHost (same pattern as XamlEmbededUserControl).
	/// </summary>
	public class XamlEmbededForm : System.Windows.Forms.Form
	{
		private ElementHost _elementHost;

		public FrameworkElement EmbededChild
		{
			get { return (FrameworkElement)_elementHost.Child; }
			set { _elementHost.Child = value; }
		}

		public XamlEmbededForm()
		{
			_elementHost = new ElementHost();
			Controls.Add(_elementHost);
			_elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
		}
	}
}
