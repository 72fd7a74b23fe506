using System;
using System.Linq;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Alarmas del sistema: la lista guardada, su edicion y la alarma que suena.
    /// </summary>
    public partial class Wzsm1040
    {
        Alarma[] _alarmas = new Alarma[0];
        int _alarmaActiva = -1;

        public event AlarmaEventHandler AlarmaGuardada;
        public event EventHandler CambioAlarmas;
        public event EventHandler AlarmaSonando;
        public event EventHandler AlarmaParada;

        public Alarma[] Alarmas
        {
            get { return _alarmas; }
        }

        public bool AlarmaActiva
        {
            get { return _alarmaActiva >= 0; }
        }

        /// <summary>
        /// Posicion (desde 0) de la alarma que suena, o -1.
        /// </summary>
        public int NumeroAlarmaActiva()
        {
            return _alarmaActiva;
        }

        /// <summary>
        /// Pide guardar la alarma; el resultado llega con AlarmaGuardada (Sensor negativo si falla).
        /// </summary>
        public bool GuardarAlarma(Alarma alarma)
        {
            if (_canal == null) return false;
            Task.Factory.StartNew(() =>
            {
                short sensor = -1;
                var alarmas = Ordenar(OperacionZsm.GuardarAlarma, alarma) ? Leer<Alarma[]>(OperacionZsm.LeerAlarmas) : null;
                if (alarmas != null)
                {
                    _alarmas = alarmas;
                    sensor = (short)alarma.Sensor;
                }
                var e = new AlarmaEventArgs(sensor);
                Lanzar(() =>
                {
                    RespuestaOperacion?.Invoke(this, new OperacionRemotaEventArgs(OperacionRemota.AlarmaEditada, sensor));
                    AlarmaGuardada?.Invoke(this, e);
                    if (alarmas != null) CambioAlarmas?.Invoke(this, EventArgs.Empty);
                });
            });
            return true;
        }

        public bool CancelarAlarmaActual()
        {
            return Ordenar(OperacionZsm.CancelarAlarma);
        }

        void ProcesarEventoAlarmas(EventoZsm evento)
        {
            switch (evento.Tipo)
            {
                case TipoEventoZsm.CambioAlarmas:
                    _alarmas = (Alarma[])evento.Dato;
                    Lanzar(() => CambioAlarmas?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.AlarmaSonando:
                    _alarmaActiva = (int)evento.Dato;
                    Estadisticas.Alarmas++;
                    Lanzar(() => AlarmaSonando?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.AlarmaParada:
                    _alarmaActiva = -1;
                    Lanzar(() => AlarmaParada?.Invoke(this, EventArgs.Empty));
                    break;
            }
        }
    }
}
