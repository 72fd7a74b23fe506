using System;
using System.IO;
using EvlaRex.Components.Logging.Legacy;

namespace EvlaRex.Components.Loggers
{
    /// <summary>
    /// Base de los registradores de actividad: un archivo por nombre y periodo en el directorio de logs
    /// (Logs dentro del directorio de datos). Al empezar un periodo nuevo lanza CambioFrecuencia.
    /// </summary>
    public abstract class BaseLogWriter : ILogWriter
    {
        private readonly string _nombre;
        private string _periodoActual;

        protected BaseLogWriter(string nombre)
        {
            _nombre = nombre;
            this.Directorio = Path.Combine(GalbeNor.ZsmDataSet.DefaultDataDir, "Logs");
            this.Frecuencia = FrecuenciaLog.Ninguna;
        }

        public string Directorio { get; private set; }

        public FrecuenciaLog Frecuencia { get; set; }

        /// <summary>Se lanza cuando la frecuencia de registro obliga a empezar un archivo nuevo</summary>
        public event EventHandler CambioFrecuencia;

        public void Escribir(string[] args)
        {
            string periodo = Periodo(DateTime.Now, this.Frecuencia);
            //Sin frecuencia no se crea log
            if (periodo == null)
                return;

            lock (this)
            {
                bool cambio = _periodoActual != null && _periodoActual != periodo;
                _periodoActual = periodo;
                if (cambio)
                {
                    EventHandler handler = this.CambioFrecuencia;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }

                Directory.CreateDirectory(this.Directorio);
                this.EscribirLinea(Path.Combine(this.Directorio, string.Format("{0}_{1}{2}", _nombre, periodo, this.Extension)), args);
            }
        }

        protected abstract string Extension { get; }

        protected abstract void EscribirLinea(string path, string[] args);

        private static string Periodo(DateTime fecha, FrecuenciaLog frecuencia)
        {
            switch (frecuencia)
            {
                case FrecuenciaLog.Diaria:
                    return fecha.ToString("yyyy-MM-dd");
                case FrecuenciaLog.Semanal:
                    //Semana que empieza en lunes
                    DateTime lunes = fecha.Date.AddDays(-(((int)fecha.DayOfWeek + 6) % 7));
                    return "S" + lunes.ToString("yyyy-MM-dd");
                case FrecuenciaLog.Mensual:
                    return fecha.ToString("yyyy-MM");
                default:
                    return null;
            }
        }
    }
}
