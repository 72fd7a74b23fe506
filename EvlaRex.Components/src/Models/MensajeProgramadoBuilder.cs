using System;
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Pasa mensajes programados del dispositivo a modelos y de vuelta. Fechas [día, mes, año-2000],
    /// horas y ciclo [h, m, s]; el audio se busca por nombre en el lector del dispositivo.
    /// </summary>
    public class MensajeProgramadoBuilder
    {
        private static readonly Dictionary<DaysOfWeek, DiasSemana> Dias = new Dictionary<DaysOfWeek, DiasSemana>
        {
            { DaysOfWeek.Monday, DiasSemana.Lunes },
            { DaysOfWeek.Tuesday, DiasSemana.Martes },
            { DaysOfWeek.Wednesday, DiasSemana.Miercoles },
            { DaysOfWeek.Thursday, DiasSemana.Jueves },
            { DaysOfWeek.Friday, DiasSemana.Viernes },
            { DaysOfWeek.Saturday, DiasSemana.Sabado },
            { DaysOfWeek.Sunday, DiasSemana.Domingo },
        };

        private readonly ILectorArchivos _lectorArchivos;

        public MensajeProgramadoBuilder(ILectorArchivos lectorArchivos)
        {
            _lectorArchivos = lectorArchivos;
        }

        public MensajeCompactable Build(MensajeProgramado mensaje)
        {
            var archivo = mensaje.EsAudioAleatorio
                ? null
                : _lectorArchivos.ArchivosMensaje.FirstOrDefault(a => a.IdArchivo == mensaje.IDArchivo && a.MemoriaInterna == mensaje.MemoriaInterna);
            var dias = Dias.Where(d => (mensaje.DiasSemana & (byte)d.Value) != 0).Aggregate((DaysOfWeek)0, (r, d) => r | d.Key);
            return new MensajeCompactable
            {
                Id = mensaje.PosicionMensaje,
                Nombre = mensaje.Nombre,
                EsAudioAleatorio = mensaje.EsAudioAleatorio,
                Audio = archivo?.Nombre,
                Prioridad = mensaje.Prioridad,
                HayLimiteFecha = mensaje.HayLimiteFecha,
                FechaInicio = Fecha(mensaje.FechaInicio),
                FechaFin = Fecha(mensaje.FechaFin),
                RepetirCadaAnno = mensaje.RepetirCadaAnno,
                HoraInicio = DateTime.Today + Hora(mensaje.HoraInicio),
                HoraFin = DateTime.Today + Hora(mensaje.HoraFin),
                Ciclo = Hora(mensaje.Ciclo),
                HayCiclo = mensaje.HayCiclo,
                DiasSemana = dias == 0 ? DaysOfWeek.None : dias,
                Zonas = (bool[])mensaje.Zonas.Clone(),
                Reles = (bool[])mensaje.RelesActivados.Clone(),
                LimiteDuracionAudio = mensaje.HayLimiteAudio ? TimeSpan.FromSeconds(mensaje.SegundosLimiteAudio) : TimeSpan.Zero
            };
        }

        public MensajeProgramado GetConfigurable(IMensajeProgramado mensaje)
        {
            var resultado = new MensajeProgramado
            {
                Nombre = mensaje.Nombre,
                Prioridad = mensaje.Prioridad,
                HayLimiteFecha = mensaje.HayLimiteFecha,
                FechaInicio = new[] { mensaje.FechaInicio.Day, mensaje.FechaInicio.Month, mensaje.FechaInicio.Year - MensajeProgramado.ANNO_BASE },
                FechaFin = new[] { mensaje.FechaFin.Day, mensaje.FechaFin.Month, mensaje.FechaFin.Year - MensajeProgramado.ANNO_BASE },
                RepetirCadaAnno = mensaje.RepetirCadaAnno,
                HoraInicio = new[] { mensaje.HoraInicio.Hour, mensaje.HoraInicio.Minute, mensaje.HoraInicio.Second },
                HoraFin = new[] { mensaje.HoraFin.Hour, mensaje.HoraFin.Minute, mensaje.HoraFin.Second },
                Ciclo = new[] { mensaje.Ciclo.Hours, mensaje.Ciclo.Minutes, mensaje.Ciclo.Seconds },
                HayCiclo = mensaje.HayCiclo,
                DiasSemana = (byte)Dias.Where(d => (mensaje.DiasSemana & d.Key) != 0).Aggregate(0, (r, d) => r | (int)d.Value),
                HayLimiteAudio = mensaje.LimiteDuracionAudio > TimeSpan.Zero,
                SegundosLimiteAudio = (uint)mensaje.LimiteDuracionAudio.TotalSeconds,
                IDArchivo = MensajeProgramado.ID_AUDIO_ALEATORIO
            };
            if (mensaje.Zonas != null)
                Array.Copy(mensaje.Zonas, resultado.Zonas, Math.Min(mensaje.Zonas.Length, resultado.Zonas.Length));
            if (mensaje.Reles != null)
                Array.Copy(mensaje.Reles, resultado.RelesActivados, Math.Min(mensaje.Reles.Length, resultado.RelesActivados.Length));
            resultado.HayRelesActivados = resultado.RelesActivados.Any(r => r);

            if (!mensaje.EsAudioAleatorio)
            {
                var archivo = _lectorArchivos.ArchivosMensaje.FirstOrDefault(a => a.Nombre == mensaje.Audio);
                resultado.IDArchivo = archivo?.IdArchivo ?? -1;
                resultado.MemoriaInterna = archivo?.MemoriaInterna ?? false;
            }
            return resultado;
        }

        private static DateTime Fecha(int[] fecha)
        {
            if (fecha[1] < 1 || fecha[1] > 12 || fecha[0] < 1)
                return DateTime.Today;
            var anno = MensajeProgramado.ANNO_BASE + fecha[2];
            return new DateTime(anno, fecha[1], Math.Min(fecha[0], DateTime.DaysInMonth(anno, fecha[1])));
        }

        private static TimeSpan Hora(int[] hora)
        {
            return new TimeSpan(hora[0], hora[1], hora[2]);
        }
    }
}
