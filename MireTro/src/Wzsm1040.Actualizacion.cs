using System;
using System.IO;

namespace MireTro
{
    /// <summary>
    /// Envio de una actualizacion de firmware; el sistema la aplica y se reinicia.
    /// </summary>
    public partial class Wzsm1040
    {
        public event EventHandler ActualizacionEnviada;
        public event EventHandler ActualizacionFallada;
        public event EventHandler ActualizacionFalloCrc;
        public event EventHandler ActualizacionAceptada;
        public event ProgresoTransferenciaEventHandler ActualizacionPorcentaje;

        public IActualizacionStatus EstadoActualizacion { get; private set; }

        public bool Actualizando
        {
            get
            {
                var estado = EstadoActualizacion.Estado;
                return estado == MireTro.EstadoActualizacion.Enviando || estado == MireTro.EstadoActualizacion.Aplicando || estado == MireTro.EstadoActualizacion.Reiniciando;
            }
        }

        /// <summary>
        /// Envia el archivo .upd. El sistema contesta si lo acepta (ActualizacionEnviada) o no
        /// (ActualizacionFallada, ActualizacionFalloCrc) y, si lo acepta, se reinicia.
        /// </summary>
        public bool EnviarActualizacion(string path)
        {
            if (_canal == null || _transfiriendo || !File.Exists(path)) return false;
            var estado = (ActualizacionStatus)EstadoActualizacion;
            _transfiriendo = true;
            Lanzar(() => { estado.Progreso = 0; estado.Estado = MireTro.EstadoActualizacion.Enviando; });
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string resultado;
                try
                {
                    var datos = File.ReadAllBytes(path);
                    var nombre = Path.GetFileName(path);
                    int enviados = 0;
                    do
                    {
                        int cuantos = Math.Min(TamanoBloque, datos.Length - enviados);
                        var bloque = new byte[cuantos];
                        Array.Copy(datos, enviados, bloque, 0, cuantos);
                        enviados += cuantos;
                        resultado = (string)Llamar(OperacionZsm.EnviarActualizacion, nombre, bloque, enviados == datos.Length);
                        var e = new ProgresoTransferenciaEventArgs((short)(datos.Length == 0 ? 100 : enviados * 100 / datos.Length));
                        Lanzar(() => { estado.Progreso = e.Progreso; ActualizacionPorcentaje?.Invoke(this, e); });
                    }
                    while (enviados < datos.Length);
                }
                catch (Exception ex)
                {
                    Logger.Debug("Actualizacion fallida: {0}", ex.Message);
                    resultado = "error";
                }
                _transfiriendo = false;
                Lanzar(() =>
                {
                    if (resultado == "ok")
                    {
                        estado.Estado = MireTro.EstadoActualizacion.Reiniciando;
                        ActualizacionAceptada?.Invoke(this, EventArgs.Empty);
                        ActualizacionEnviada?.Invoke(this, EventArgs.Empty);
                    }
                    else
                    {
                        estado.Estado = MireTro.EstadoActualizacion.ErrorEnvio;
                        (resultado == "crc" ? ActualizacionFalloCrc : ActualizacionFallada)?.Invoke(this, EventArgs.Empty);
                    }
                });
            });
            return true;
        }
    }
}
