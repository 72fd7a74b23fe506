/*
 * Extension helpers for selectable models: filtering a sequence by its Seleccionado flag and
 * converting an IMensajeProgramado into a MensajeSeleccionable.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Models;


namespace EvlaRex.Components.Extensions
{
    public static class SeleccionableExtensions
    {
        /// <summary>
        /// Filters lazily with Where, so Seleccionado is read when the result is enumerated, not
        /// when this method is called.
        /// </summary>
        public static IEnumerable<T> Seleccionados<T>(this IEnumerable<T> items) where T: IModeloSeleccionable
        {
            return items.Where(i => i.Seleccionado);
        }

        /// <summary>
        /// Builds a new MensajeSeleccionable carrying the same Id and assigns every listed property
        /// from the source message, leaving the source unchanged.
        /// </summary>
        public static MensajeSeleccionable AsSeleccionable(this IMensajeProgramado mensaje)
        {
            return new MensajeSeleccionable(mensaje.Id)
                   {
                       Nombre = mensaje.Nombre,
                       Audio = mensaje.Audio,
                       EsAudioAleatorio = mensaje.EsAudioAleatorio,
                       Prioridad = mensaje.Prioridad,
                       HoraInicio = mensaje.HoraInicio,
                       HayCiclo = mensaje.HayCiclo,
                       Ciclo = mensaje.Ciclo,
                       HoraFin = mensaje.HoraFin,
                       HayLimiteFecha = mensaje.HayLimiteFecha,
                       FechaInicio = mensaje.FechaInicio,
                       FechaFin = mensaje.FechaFin,
                       DiasSemana = mensaje.DiasSemana,
                       Reles = mensaje.Reles,
                       Zonas = mensaje.Zonas
                   };
        }
    }
}
