using System;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Interface de mensaje
    /// </summary>
    public interface IMensajeProgramado
    {
        /// <summary>
        /// Null until the message has been stored.
        /// </summary>
        int? Id { get; }

        /// <summary>
        /// Nombre is the key for replacing messages in the package.
        /// </summary>
        string Nombre { get; }

        bool EsAudioAleatorio { get; }

        string Audio { get; }

        /// <summary>
        /// Prioridad del mensaje dentro de la cola de mensajes programados 1-100
        /// </summary>
        int Prioridad { get; }

        bool HayLimiteFecha { get; }

        DateTime FechaInicio { get; }

        DateTime FechaFin { get; }

        bool RepetirCadaAnno { get; }

        DateTime HoraInicio { get; }

        DateTime HoraFin { get; }

        /// <summary>
        /// Repeat interval, used only when HayCiclo is true.
        /// </summary>
        TimeSpan Ciclo { get; }

        bool HayCiclo { get; }

        /// <summary>
        /// DaysOfWeek flags; None is a set bit, not zero.
        /// </summary>
        DaysOfWeek DiasSemana { get; }

        bool[] Zonas { get; }

        bool[] Reles { get; }

        TimeSpan LimiteDuracionAudio { get; }
    }

}
