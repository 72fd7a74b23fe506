/*
 * Hosts a WPF element inside a Windows Forms control through an ElementHost that fills the
 * control; EmbededChild gets or sets the hosted element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace EvlaRex.Components.UI
{
	public class XamlEmbededUserControl : System.Windows.Forms.UserControl
	{
		private ElementHost _elementHost;

		public System.Windows.FrameworkElement EmbededChild
		{
			get { return (FrameworkElement)_elementHost.Child; }
			set { _elementHost.Child = value; }
		}

		public XamlEmbededUserControl()
		{
			_elementHost = new ElementHost();
			Controls.Add(_elementHost);
			_elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
		}
	}
}
