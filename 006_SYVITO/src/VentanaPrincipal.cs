using System;
using System.Windows.Forms;

namespace SYVITO
{
    /// <summary>
    /// The main window: an MDI container for the group windows and one window per connected device.
    /// </summary>
    public class VentanaPrincipal : Form
    {
        public VentanaPrincipal()
        {
            Text = "SYVITO";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
        }
    }
}
