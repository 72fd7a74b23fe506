using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.ErrorHandling;
using EvlaRex.Components.Logging.Legacy;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    static class Program
    {
        /// <summary>
        /// The program's start: error handling, the local data set and its language, the device
        /// registry, the main window, the services and the dialog navigator, the activity log, the
        /// password lock, then the main window runs. The data set is saved when it closes.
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

            Globales.ci = new CultureInfo(datos.GetIdioma());
            Thread.CurrentThread.CurrentUICulture = Globales.ci;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var comunicaciones = new ZsmComunicaciones();
            var ventana = new VentanaPrincipal(datos, comunicaciones);
            ServiceLocator.Inicializar(comunicaciones, datos, ventana);
            DialogNavigator.Inicializar(ServiceLocator.Instancia());

            // The device activity log, configured by the data set's flags.
            var registro = new ZsmLog(comunicaciones, datos, false);
            registro.RecargarDatos();

            if (datos.GetFlag(ZsmDataFlags.Password))
            {
                var general = (ZsmDataSet.generalRow[])datos.general.Select("");
                ServiceLocator.Resolve<IControlAcceso>().ConfigurarPassword(general[0].password_general);
            }

            ventana.Iniciar();
            Application.Run(ventana);

            datos.GuardaXml();
        }
    }
}
