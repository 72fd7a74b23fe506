/*
 * Supplies fixed RGB colors for connection states and picks one from the Estado of a Wzsm1040.
 */
using System.Drawing;

using sm = MireTro;

namespace EvlaRex.Components.UI
{
	public static class ZsmColors
	{
		public static Color Connected { get { return System.Drawing.Color.FromArgb(52, 147, 2); } }
		public static Color Connecting { get { return System.Drawing.Color.FromArgb(255, 136, 2); } }
		public static Color Error { get { return System.Drawing.Color.FromArgb(213, 28, 2); } }
		public static Color Disconnected { get { return System.Drawing.Color.FromArgb(124, 124, 124); } }

		public static Color ColorByState(sm.Wzsm1040 zsm)
		{
			// A null object and any state not listed both map to the grey Disconnected color.
			if (zsm == null) return Disconnected;

			switch (zsm.Estado)
			{
				case sm.EstadoConexion.Conectado: return Connected;
				case sm.EstadoConexion.Conectando: return Connecting;
				case sm.EstadoConexion.Error: return Error;
				default: return Disconnected;
			}
		}
	}
}
