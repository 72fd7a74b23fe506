using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components.ErrorHandling;
using GalbeNor;

namespace SYVITO
{
    static class Program
    {
        /// <summary>
        /// The program's start: error handling, the local data set and its language, then the main
        /// window. The data set is saved when the main window closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ErrorManager.Initializar();
            ErrorManager.RegistrarAplicacionActual();

            ZsmDataSet datos = new ZsmDataSet();
            if (datos.LeeXml() == LecturaDatosResult.ArchivoCorrupto)
            {
                // The data file can't be read: the newest backup in the data folder replaces it.
                ZsmDataFile copia = datos.HayBackup(ZsmDataSet.DefaultDataDir).OrderByDescending(b => b.Fecha).FirstOrDefault();
                if (copia != null)
                {
                    datos.CargaBackup(copia.Archivo);
                }
            }

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(datos.GetIdioma());

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var ventana = new VentanaPrincipal();
            Application.Run(ventana);

            datos.GuardaXml();
        }
    }
}
