/*
 * Adds a ControlBoxVisible attached property for WPF windows. Setting it to false subscribes the
 * window's Loaded event, and on load the handler clears the WS_SYSMENU bit in the native window
 * style, which removes the system menu from the title bar. Setting it back to true only
 * unsubscribes the handler.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace IxneVia.Behaviors
{
   /// <summary>
   /// Some Windows functions.
   /// </summary>
   public static class WindowHelper
   {
      [DllImport("user32.dll", SetLastError = true)]
      private static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

      [DllImport("user32.dll")]
      private static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);

      private const int GWL_STYLE = -16;
      private const int WS_SYSMENU = 524288;


      public static readonly DependencyProperty ControlBoxVisibleProperty =
         DependencyProperty.RegisterAttached("ControlBoxVisible", typeof(bool), typeof(WindowHelper),
         new PropertyMetadata(true, new PropertyChangedCallback(OnControlBoxVisibleChanged)));
      public static bool GetControlBoxVisible(DependencyObject obj) { return (bool)obj.GetValue(ControlBoxVisibleProperty); }
      public static void SetControlBoxVisible(DependencyObject obj, bool value) { obj.SetValue(ControlBoxVisibleProperty, value); }

      private static void OnControlBoxVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // Any element other than a Window is ignored.
         if (!(d is Window)) { return; }
         var window = (Window)d;
         if (System.Convert.ToBoolean(e.NewValue) == false)
         {
            // The style can only be changed once the native window handle exists, so the change
            // waits for Loaded.
            window.Loaded += Window_Loaded;
         }
         else
         {
            // This does not set the bit again on a window that has already loaded.
            window.Loaded -= Window_Loaded;
         }
      }

      private static void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
      {
         if (!(sender is Window)) { return; }
         System.IntPtr hwnd = new WindowInteropHelper((Window)sender).Handle;
         // Reads the current style, masks out only the WS_SYSMENU bit and writes it back, so every
         // other style bit stays as it was.
         SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
      }
   }
}
