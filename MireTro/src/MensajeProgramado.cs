/*
 * Describes a scheduled message and one computed run of it. MensajeProgramado holds dates, start
 * and end times, cycle, a day byte, zones and relays. Its Compara tests two messages for
 * equivalence and checks optional groups only when their flag is set. IteracionMensajeProgramado
 * is a flat snapshot of a single run, and its Inicio turns the stored play time into a DateTime
 * for today. Both classes report EsAudioAleatorio when IDArchivo equals ID_AUDIO_ALEATORIO
 * (0xFFFF).
 */
using System;

namespace MireTro
{
    [Serializable()]
    public class MensajeProgramado
    {
        public static readonly int ANNO_BASE = 2000;
        public static readonly int ID_AUDIO_ALEATORIO = 0xFFFF;

        public MensajeProgramado()
        {
        }

        public int Prioridad { get; set; } = 1;

        public int PosicionMensaje { get; set; }

        public string Nombre { get; set; }

        /// <summary>
        /// Each date and time array holds three ints. Compara reads indexes 0 to 2 on both
        /// messages, so replacing one with a shorter array makes it throw.
        /// </summary>
        public int[] FechaInicio { get; set; } = new int[3];

        public int[] FechaFin { get; set; } = new int[3];

        public int[] HoraInicio { get; set; } = new int[3];

        public int[] HoraFin { get; set; } = new int[3];

        public int[] Ciclo { get; set; } = new int[3];

        public int IDArchivo { get; set; }

        /// <summary>
        /// True only when IDArchivo is exactly 65535; 65534, for example, returns false.
        /// </summary>
        public bool EsAudioAleatorio
        {
            get { return (IDArchivo == ID_AUDIO_ALEATORIO); }
        }

        public bool MemoriaInterna { get; set; }

        public bool[] Zonas { get; set; } = new bool[16];

        public bool[] ZonasInternas { get; set; } = new bool[4];

        public bool HayLimiteFecha { get; set; }

        public bool HayCiclo { get; set; }

        public bool RepetirCadaAnno { get; set; }

        public uint SegundosLimiteAudio { get; set; }

        public bool HayLimiteAudio { get; set; }

        // Un byte DiasSemana
        public byte DiasSemana { get; set; }

        public bool HayRelesActivados { get; set; }

        public bool[] RelesActivados { get; set; } = new bool[4];

        /// <summary>
        /// Returns false at the first difference. Always compared: Nombre, HayCiclo, HoraInicio,
        /// HayLimiteAudio, DiasSemana as a whole byte, HayLimiteFecha, IDArchivo, MemoriaInterna,
        /// Prioridad, the zone array chosen by modo_autonomo, and HayRelesActivados.
        /// PosicionMensaje is never compared, so messages at different positions can still be
        /// equal.
        /// </summary>
        public bool Compara(MensajeProgramado msj, bool modo_autonomo)
        {
            int idx = 0;

            if (Nombre != msj.Nombre)
            {
                return false;
            }

            if (HayCiclo != msj.HayCiclo)
            {
                return false;
            }

            if (HoraInicio[0] != msj.HoraInicio[0])
            {
                return false;
            }

            if (HoraInicio[1] != msj.HoraInicio[1])
            {
                return false;
            }

            if (HoraInicio[2] != msj.HoraInicio[2])
            {
                return false;
            }

            // HayCiclo already matched above, so testing msj's flag is the same as testing this
            // one's. Without a cycle, Ciclo and HoraFin are ignored; two messages with HayCiclo
            // false and HoraFin of 10:00:00 and 12:00:00 still compare equal.
            if (msj.HayCiclo)
            {
                if (Ciclo[0] != msj.Ciclo[0])
                {
                    return false;
                }

                if (Ciclo[1] != msj.Ciclo[1])
                {
                    return false;
                }

                if (Ciclo[2] != msj.Ciclo[2])
                {
                    return false;
                }

                if (HoraFin[0] != msj.HoraFin[0])
                {
                    return false;
                }

                if (HoraFin[1] != msj.HoraFin[1])
                {
                    return false;
                }

                if (HoraFin[2] != msj.HoraFin[2])
                {
                    return false;
                }
            }

            // The limit seconds count only when both have the limit on. With it off, 30 and 60
            // seconds compare equal.
            if (HayLimiteAudio != msj.HayLimiteAudio)
            {
                return false;
            }
            else
            {
                if (msj.HayLimiteAudio && msj.SegundosLimiteAudio != SegundosLimiteAudio)
                {
                    return false;
                }
            }

            if (DiasSemana != msj.DiasSemana)
            {
                return false;
            }

            if (HayLimiteFecha != msj.HayLimiteFecha)
            {
                return false;
            }

            // Start and end dates and RepetirCadaAnno are checked only when a date limit applies;
            // otherwise FechaInicio and FechaFin are ignored entirely.
            if (msj.HayLimiteFecha)
            {
                if (FechaFin[0] != msj.FechaFin[0])
                {
                    return false;
                }
                if (FechaFin[1] != msj.FechaFin[1])
                {
                    return false;
                }
                if (FechaFin[2] != msj.FechaFin[2])
                {
                    return false;
                }
                if (FechaInicio[0] != msj.FechaInicio[0])
                {
                    return false;
                }
                if (FechaInicio[1] != msj.FechaInicio[1])
                {
                    return false;
                }
                if (FechaInicio[2] != msj.FechaInicio[2])
                {
                    return false;
                }
                if (RepetirCadaAnno != msj.RepetirCadaAnno)
                {
                    return false;
                }
            }

            if (IDArchivo != msj.IDArchivo)
            {
                return false;
            }

            if (MemoriaInterna != msj.MemoriaInterna)
            {
                return false;
            }

            if (Prioridad != msj.Prioridad)
            {
                return false;
            }

            // Outside autonomous mode the 16 Zonas are compared; in autonomous mode only the 4
            // ZonasInternas are.
            if (!modo_autonomo)
            {
                for (idx = 0; idx < Zonas.Length; idx++)
                {
                    if (Zonas[idx] != msj.Zonas[idx])
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (idx = 0; idx < ZonasInternas.Length; idx++)
                {
                    if (ZonasInternas[idx] != msj.ZonasInternas[idx])
                    {
                        return false;
                    }
                }
            }

            if (HayRelesActivados != msj.HayRelesActivados)
            {
                return false;
            }
            else
            {
                // Relay states matter only when relays are enabled, and the preceding check
                // guarantees both sides agree on that.
                if (msj.HayRelesActivados)
                {
                    for (idx = 0; idx < RelesActivados.Length; idx++)
                    {
                        if (RelesActivados[idx] != msj.RelesActivados[idx])
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Uses public fields instead of properties. The arrays start sized 3, 3, 16, 4 and 4, matching
    /// MensajeProgramado's time, zone and relay arrays.
    /// </summary>
    [System.Serializable]
    public class IteracionMensajeProgramado
    {
        public bool HayMensajeGuardado;
        public string Nombre;
        public bool MemoriaInterna;
        public int IDArchivo;
        public int Prioridad;
        public bool HayRelesActivados;
        public int[] HoraReproduccion = new int[3];
        public int[] HoraEncendidoAmpli = new int[3];
        public bool[] Zonas = new bool[16];
        public bool[] ZonasInternas = new bool[4];
        public bool[] RelesActivados = new bool[4];

        public bool EsAudioAleatorio
        {
            get { return (IDArchivo == MensajeProgramado.ID_AUDIO_ALEATORIO); }
        }        
        
        /// <summary>
        /// Builds today's date at the HoraReproduccion hours, minutes and seconds; for example,
        /// {14, 30, 0} gives today at 14:30:00. Out-of-range values such as hour 24 make the
        /// DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime Inicio
        {
            get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, HoraReproduccion[0], HoraReproduccion[1], HoraReproduccion[2]); }
        }
    }
}
