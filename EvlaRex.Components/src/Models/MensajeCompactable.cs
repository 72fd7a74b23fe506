using System;
using System.Runtime.Serialization;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Mensaje programado tal como se guarda en un paquete (config_mensajes, JSON).
    /// </summary>
    [DataContract]
    public class MensajeCompactable : IMensajeProgramado
    {
        [DataMember]
        public int? Id { get; set; }

        [DataMember]
        public string Nombre { get; set; }

        [DataMember]
        public bool EsAudioAleatorio { get; set; }

        [DataMember]
        public string Audio { get; set; }

        [DataMember]
        public int Prioridad { get; set; }

        [DataMember]
        public bool HayLimiteFecha { get; set; }

        [DataMember]
        public DateTime FechaInicio { get; set; }

        [DataMember]
        public DateTime FechaFin { get; set; }

        [DataMember]
        public bool RepetirCadaAnno { get; set; }

        [DataMember]
        public DateTime HoraInicio { get; set; }

        [DataMember]
        public DateTime HoraFin { get; set; }

        [DataMember]
        public TimeSpan Ciclo { get; set; }

        [DataMember]
        public bool HayCiclo { get; set; }

        [DataMember]
        public DaysOfWeek DiasSemana { get; set; }

        [DataMember]
        public bool[] Zonas { get; set; }

        [DataMember]
        public bool[] Reles { get; set; }

        [DataMember]
        public TimeSpan LimiteDuracionAudio { get; set; }
    }
}
