using System;
using System.Windows.Forms;

namespace SYVITO
{
    static class Program
    {
        /// <summary>
        /// The program's start: opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var ventana = new VentanaPrincipal();
            Application.Run(ventana);
        }
    }
}
