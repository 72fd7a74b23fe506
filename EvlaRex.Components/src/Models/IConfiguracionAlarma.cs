namespace EvlaRex.Components.Models
{
    using Enums;
    using System;

    public interface IConfiguracionAlarma
    {
        /// <summary>
        /// Tipo decides the level or pulse mode once packed.
        /// </summary>
        TipoAlarma Tipo { get; }


        /// <summary>
        /// Duración de la alarma en formato de minutos, segundos, milisegundos
        /// </summary>
        TimeSpan DuracionAlarma { get; }

        /// <summary>
        /// One flag per relay; the array is packed as is.
        /// </summary>
        bool[] Reles { get; }

        /// <summary>
        /// One flag per zone, indexed from 0.
        /// </summary>
        bool[] Zonas { get; }

        string Audio { get; }

        bool UsaAudio { get; }

    }
}
