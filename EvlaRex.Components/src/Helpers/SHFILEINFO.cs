using System;
using System.Runtime.InteropServices;

namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Información de un archivo que devuelve SHGetFileInfo; los campos siguen la estructura
    /// SHFILEINFO de Win32, en su orden.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
