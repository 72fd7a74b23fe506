/*
 * Lists the states a transfer can be in. Completed is the zero value, so it is the default.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxneVia.UserControls
{
   public enum TransferState
   {
      Completed,
      Error,
      InProgress,
      Paused,
      Waiting,
      Unknown
   }
}
