using System;
using System.Windows.Forms;

namespace EvlaRex.Components.ErrorHandling
{
    /// <summary>
    /// Manejador de errores fatales y no controlados.
    /// </summary>
    public class ErrorManager
    {
        static ErrorManager s_instancia;

        private ErrorManager() { }

        /// <summary>
        /// Se está controlando la excepción de la aplicación actual?
        /// </summary>
        public bool HandlingAppExceptions
        {
            get;
            private set;
        }

        /// <summary>
        /// Must run before RegistrarAplicacionActual, which reads s_instancia without a null check.
        /// </summary>
        public static void Initializar()
        {
            if (s_instancia == null)
                s_instancia = new ErrorManager();
        }

        /// <summary>
        /// The flag makes repeated calls register the handlers only once.
        /// </summary>
        public static void RegistrarAplicacionActual()
        {
            if (s_instancia.HandlingAppExceptions)
                return;

            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            // handler para excepciones del applicación actual que no fueron llamadas desde un bloque try-catch
            Application.ThreadException += (s, e) => InformarExcepcion(e.Exception);
            // handler para excepciones del dominio actual no capturadas
            AppDomain.CurrentDomain.UnhandledException += (s, e) => InformarExcepcion(e.ExceptionObject as Exception);

            s_instancia.HandlingAppExceptions = true;
        }

        private static void InformarExcepcion(Exception excepcion)
        {
            // Reports must be shown on the UI thread; the call is marshalled to the first open
            // form.
            if (InvokeRequired)
            {
                InvokeOnUIThread(() => InformarExcepcion(excepcion));
                return;
            }

            using (var view = new EnvioInformeView(new EnvioInformeController(excepcion)))
            {
                // Abort from the dialog ends the application; any other result lets it continue.
                if (view.ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            }
        }

        private static bool InvokeRequired
        {
            // With no open forms it reports false and the dialog is shown on the calling thread.
            get { return Application.OpenForms.Count > 0 && Application.OpenForms[0].InvokeRequired; }
        }

        private static void InvokeOnUIThread(Action func)
        {
            Application.OpenForms[0].Invoke(func);
        }
    }
}
