/*
 * Returns LastLoadedDPI divided by 96, so 120 gives 1.25. A missing value counts as 96, and a
 * missing key or unparsable text gives 1.0.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvlaRex.Components.Helpers {
	public static class WindowsDesktop {
		private const float BaseDesktopScreenDpi = 96;

		public static float DesktopScale() {
			try {
				return float.Parse(Convert.ToString(Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\ThemeManager", "LastLoadedDPI", BaseDesktopScreenDpi))) /
					   BaseDesktopScreenDpi;
			}
			catch(IOException) {
				return 1.0f;
			}
			catch(FormatException) {
				return 1.0f;
			}
			catch(OverflowException) {
				return 1.0f;
			}
		}
	}
}
