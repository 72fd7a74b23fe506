using System;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// La alarma activa de un dispositivo, editable por quien lo sigue.
    /// </summary>
    public class DescripcionAlarmaEditable : ModeloNotificable, IAlarma
    {
        private bool _activada;
        private int _numeroSensor;
        private TipoAlarma _tipo;
        private bool[] _reles = new bool[0];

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
            _reles = (bool[])reles.Clone();
            RaisePropertyChanged(nameof(Reles));
        }

        public int Prioridad { get; }

        public TimeSpan DuracionAlarma { get; }

        public bool[] Zonas { get; } = new bool[0];

        public string Audio { get; } = "";

        public bool UsaAudio { get; }
    }
}
