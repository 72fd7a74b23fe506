using System;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Copia de un mensaje programado que se puede marcar.
    /// </summary>
    public class MensajeSeleccionable : ModeloNotificable, IModeloSeleccionable
    {
        private bool _seleccionado;

        public event EventHandler SeleccionadoChanged;

        public MensajeSeleccionable(int? id)
        {
            Id = id;
        }

        public int? Id { get; private set; }
        public string Nombre { get; set; }
        public string Audio { get; set; }
        public bool EsAudioAleatorio { get; set; }
        public int Prioridad { get; set; }
        public DateTime HoraInicio { get; set; }
        public bool HayCiclo { get; set; }
        public TimeSpan Ciclo { get; set; }
        public DateTime HoraFin { get; set; }
        public bool HayLimiteFecha { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public DaysOfWeek DiasSemana { get; set; }
        public bool[] Reles { get; set; }
        public bool[] Zonas { get; set; }

        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                    SeleccionadoChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
