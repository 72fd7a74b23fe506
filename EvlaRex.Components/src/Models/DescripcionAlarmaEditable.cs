using System;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Alarma activa de un sistema, que actualiza el que la muestra (DashboardController).
    /// </summary>
    public class DescripcionAlarmaEditable : ModeloNotificable, IAlarma
    {
        private bool _activada;
        private int _numeroSensor;
        private TipoAlarma _tipo;
        private bool[] _reles = new bool[4];

        public bool Activada
        {
            get { return _activada; }
            set { SetProperty(ref _activada, value); }
        }

        public int NumeroSensor
        {
            get { return _numeroSensor; }
            set { SetProperty(ref _numeroSensor, value); }
        }

        public TipoAlarma Tipo
        {
            get { return _tipo; }
            set { SetProperty(ref _tipo, value); }
        }

        public bool[] Reles
        {
            get { return _reles; }
        }

        public void SetReles(bool[] reles)
        {
            _reles = reles;
            RaisePropertyChanged("Reles");
        }

        public int Prioridad { get; private set; }

        public TimeSpan DuracionAlarma { get; private set; }

        public bool[] Zonas { get; private set; } = new bool[0];

        public string Audio { get; private set; } = "";

        public bool UsaAudio { get; private set; }
    }
}
