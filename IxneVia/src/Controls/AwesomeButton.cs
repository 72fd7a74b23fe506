using System.Windows.Controls;

namespace IxneVia.Controls
{
    /// <summary>
    /// Button of the IxneVia controls (FileExplorer opens its context menu from its Click)
    /// </summary>
    public class AwesomeButton : Button
    {
    }
}
