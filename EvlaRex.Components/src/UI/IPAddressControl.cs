using System.Net;
using System.Windows.Forms;

namespace EvlaRex.Components.UI
{
	/// <summary>
	/// Text box for an IPv4 address in dotted form ("192.168.1.10").
	/// </summary>
	public class IPAddressControl : TextBox
	{
		/// <summary>
		/// The address typed, or null while the text is not an address. Null clears the text.
		/// </summary>
		public IPAddress IPAddress
		{
			get
			{
				IPAddress direccion;
				return IPAddress.TryParse(Text, out direccion) ? direccion : null;
			}
			set { Text = value == null ? string.Empty : value.ToString(); }
		}
	}
}
