using System.Windows.Media;

namespace IxneVia.Themes
{
    /// <summary>
    /// Colours of the application: the primary blue of the direct messages (0, 96, 255) in a dark
    /// and a light shade, and the green of a connected device as accent
    /// </summary>
    public static class AppColors
    {
        public static Color PrimaryDarkColor { get { return Color.FromRgb(0, 64, 170); } }
        public static Color PrimaryLightColor { get { return Color.FromRgb(102, 160, 255); } }
        public static Color AccentColor { get { return Color.FromRgb(52, 147, 2); } }
    }
}
