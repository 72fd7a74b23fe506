/*
 * Read-only view of an update's progress, state and version, with separate events raised when the
 * state or the progress changes.
 */
using System;

namespace MireTro
{
    public interface IActualizacionStatus
    {
        int Progreso { get; }
        EstadoActualizacion Estado { get; }
        event EventHandler EstadoChanged;
        event EventHandler ProgresoChanged;
        Version Version { get; }
    }
}
