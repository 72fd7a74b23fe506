/*
 * Wraps shell32 and user32 calls for three jobs: loading an icon by index from the system
 * shell32.dll, asking the shell for a path's display name, and turning a bitmap into a cursor with
 * a chosen hotspot.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace EvlaRex.Components.Helpers {
	public static class Interop {
		public const int SHELL32_ICO_AYUDA = 23;
		public const int SHELL32_ICO_LUPA = 22;

		[DllImport("shell32.dll")]
		public static extern IntPtr ExtractIcon(IntPtr hProcess, string res, int index);

		[DllImport("shell32")]
		public static extern int SHGetFileInfo(IntPtr pidl, uint dwFileAttributes,
			out SHFILEINFO psfi, uint cbFileInfo, uint flags);

		private const int FILE_ATTRIBUTE_NORMAL = 0x00000080;//File attribute normal
		private const int SHGFI_DISPLAYNAME = 0x00000200; //Return display name
		private const int SHGFI_PIDL = 0x000000008; //PIDL

		public static Icon GetShell32Icon(int index) {
			var hImg = ExtractIcon(Process.GetCurrentProcess().Handle,
				Path.Combine(Environment.SystemDirectory, "shell32.dll"), index);
			return Icon.FromHandle(hImg);
		}

		public static string GetDisplayName(string path) {
			SHFILEINFO shfi;
			string strName = null;

			//alloc shell memory
			var hGlobal = Marshal.StringToHGlobalAnsi(path);

			// SHGFI_PIDL is not among the flags, so the shell reads the first argument as a
			// pointer to a path string. That is why the ANSI copy of path is passed there. A zero
			// return leaves strName null.
			var success = SHGetFileInfo(hGlobal, FILE_ATTRIBUTE_NORMAL,
				out shfi, (uint)Marshal.SizeOf(typeof(SHFILEINFO)),
				SHGFI_DISPLAYNAME);

			if (success != 0) {
				strName = shfi.szDisplayName;
			}

			//free shell memory
			Marshal.FreeHGlobal(hGlobal);
			return strName;
		}

		[DllImport("user32.dll")]
		public static extern IntPtr CreateIconIndirect(ref IconInfo icon);

		[DllImport("user32.dll")]
		public static extern bool GetIconInfo(IntPtr hIcon, out IconInfo pIconInfo);

		public static System.Windows.Forms.Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot) {
			IconInfo tmp;

			// GetHicon builds an icon from the bitmap, and GetIconInfo copies its bitmaps and
			// hotspot into tmp, which is then edited.
			GetIconInfo(bmp.GetHicon(), out tmp);

			tmp.xHotspot = xHotSpot;
			tmp.yHotspot = yHotSpot;
			// With fIcon false, CreateIconIndirect builds a cursor, so the hotspot fields take
			// effect.
			tmp.fIcon = false;

			return new System.Windows.Forms.Cursor(CreateIconIndirect(ref tmp));
		}
	}
}
