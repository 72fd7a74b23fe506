/*
 * Transfer tracked by id and system, reporting state, progress and file type, with change events.
 */
using System;

namespace MireTro
{
    public interface ITransferencia:IComandoRemoto
    {
        event EventHandler EstadoChanged;
        event EventHandler ProgresoChanged;

        int Id { get; }
        int IdSistema { get; }

        int Progreso { get; }
        EstadoTransferencia Estado { get; }
        TipoArchivo TipoArchivo { get; }
    }
}
