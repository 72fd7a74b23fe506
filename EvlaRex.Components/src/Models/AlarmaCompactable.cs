using System;
using System.Runtime.Serialization;
using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Alarma tal como se guarda en un paquete (config_alarmas, JSON). El tipo se deduce del modo y
    /// de si la duración la marca la pista.
    /// </summary>
    [DataContract]
    public class AlarmaCompactable : IAlarma
    {
        [DataMember]
        public bool Activada { get; set; }

        [DataMember]
        public int NumeroSensor { get; set; }

        [DataMember]
        public int Prioridad { get; set; }

        [DataMember]
        public ModoAlarma Modo { get; set; }

        [DataMember]
        public bool EsDuracionAudio { get; set; }

        [DataMember]
        public TimeSpan DuracionAlarma { get; set; }

        [DataMember]
        public bool[] Reles { get; set; }

        [DataMember]
        public bool[] Zonas { get; set; }

        [DataMember]
        public bool UsaAudio { get; set; }

        [DataMember]
        public string Audio { get; set; }

        public TipoAlarma Tipo
        {
            get
            {
                if (Modo == ModoAlarma.Nivel)
                    return TipoAlarma.Nivel;
                if (Modo == ModoAlarma.Desactivador)
                    return TipoAlarma.Desactivador;
                return EsDuracionAudio ? TipoAlarma.PulsoPorDuracionPista : TipoAlarma.PulsoConTiempo;
            }
        }
    }
}
