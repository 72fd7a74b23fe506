/*
 * Builds a crash report from one exception and shows it in a view. The constructor captures the
 * exception and fills InformeExcepcion at once. Assigning a different View pushes the report text
 * and a title into it, and OnExceptionChanged rebuilds the report and refreshes that text.
 * TextoInforme renders the report as labelled lines, GuardarInforme writes that same text to a
 * file, and Cerrar asks the view to end the application.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace EvlaRex.Components.ErrorHandling
{
    /// <summary>
    /// Controlador del informe de excepciones no controladas.
    /// </summary>
    public class EnvioInformeController
    {
        private Exception _exceptionObject;
        private IEnvioInformeView _view;

        /// <summary>
        /// The report is generated before any view exists, so InformeExcepcion is already set when
        /// View is first assigned.
        /// </summary>
        public EnvioInformeController(Exception exceptionObject)
        {
            _exceptionObject = exceptionObject;

            GenerarInforme();
        }

        public Informe InformeExcepcion
        {
            get;
            private set;
        }

        public IEnvioInformeView View
        {
            get { return _view; }
            // Reassigning the same view returns early, so the text and title are written only when
            // the view actually changes.
            set
            {
                if (_view == value)
                    return;

                _view = value;
                OnViewChanged();
            }
        }

        public Exception Exception
        {
            get { return _exceptionObject; }
        }

        public bool IsNetException
        {
            get { return Exception != null; }
        }

        /// <summary>
        /// Writes the same text the view shows; any failure opening or writing the file is
        /// swallowed, so the caller gets no signal that nothing was saved.
        /// </summary>
        public void GuardarInforme(string path)
        {
            try
            {
                using (var writer = new StreamWriter(path))
                    writer.Write(TextoInforme(InformeExcepcion));
            }
            catch (Exception ) { }
        }

        public void Cerrar()
        {
            View.TerminarAplicacion();
        }

        /// <summary>
        /// Needs a view already assigned, since it writes the regenerated text straight to View.
        /// </summary>
        protected void OnExceptionChanged()
        {
            GenerarInforme();
            View.TextoInforme = TextoInforme(InformeExcepcion);
        }

        protected void OnViewChanged()
        {
            if (InformeExcepcion == null)
                GenerarInforme();

            View.TextoInforme = TextoInforme(InformeExcepcion);
            View.Titulo = string.Format("Error fatal");
        }

        /// <summary>
        /// Replaces the whole report; Fecha is taken in UTC and the customer ID comes from
        /// HashInstalacion.
        /// </summary>
        private void GenerarInforme()
        {
            InformeExcepcion = new Informe
                                   {
                                       Fecha = DateTime.UtcNow,
                                       IDCustomer = HashInstalacion(),
                                       OSVersion = Environment.OSVersion.ToString(),
                                       AppVersion = Application.ProductVersion,
                                       IsNetException = IsNetException,
                                       StackTrace = (IsNetException) ? Exception.StackTrace : string.Empty,
                                       Description =  Exception.Message,
                                       TypeName = Exception.GetType().ToString()
                                   };
        }

        private string JsonInforme(Informe data)
        {
            var informeJson = string.Empty;

            var serializer = new DataContractJsonSerializer(typeof(Informe));
            using (var ms = new MemoryStream())
            using (var reader = new StreamReader(ms))
            {
                serializer.WriteObject(ms, data);
                ms.Position = 0;
                informeJson = reader.ReadToEnd();
            }

            return informeJson;
        }

        /// <summary>
        /// Each field goes on its own line in a fixed order; the stack trace line is added only
        /// when IsNetException is set, and it is read from the controller's Exception rather than
        /// from data.StackTrace.
        /// </summary>
        private string TextoInforme(Informe data)
        {
            var builder = new StringBuilder();

            builder.AppendFormat("Error time/date: {0}", data.Fecha).AppendLine()
                .AppendFormat("ID Customer: {0}", data.IDCustomer).AppendLine()
                .AppendFormat("App version: {0}", data.AppVersion).AppendLine()
                .AppendFormat("OS version: {0}", data.OSVersion).AppendLine()
                .AppendFormat("NET exception: {0}", data.IsNetException).AppendLine()
                .AppendFormat("Type: {0}", data.TypeName).AppendLine()
                .AppendFormat("Message: {0}", data.Description).AppendLine();

            if (data.IsNetException)
                builder.AppendFormat("Exception stack trace: {0}", Exception.StackTrace).AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Hashes the text form of the address with string.GetHashCode, so the report carries an
        /// int rather than the address itself.
        /// </summary>
        protected static int HashInstalacion()
        {
            // mac address del primer adaptador de red
            return NetworkInterface.GetAllNetworkInterfaces()[0].GetPhysicalAddress().ToString().GetHashCode();
        }
    }
}
