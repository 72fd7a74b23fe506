using System;

namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Información sobre un icono
    /// </summary>
    public ref struct IconInfo
    {
        /// <summary>
        /// Fields follow the Win32 ICONINFO layout; field order must not change.
        /// </summary>
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }
}
