using System;
using System.Windows.Forms;
using EvlaRex.Components.ErrorHandling;

namespace SYVITO
{
    static class Program
    {
        /// <summary>
        /// The program's start: error handling, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ErrorManager.Initializar();
            ErrorManager.RegistrarAplicacionActual();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var ventana = new VentanaPrincipal();
            Application.Run(ventana);
        }
    }
}
