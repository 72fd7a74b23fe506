/*
 * Contract to query or resume a system's update, with an event announcing each start.
 */
using System;

namespace MireTro{
    public interface IUpdateScheduler
    {
        bool EstaActualizando (int idSistema);

        void Reanudar (int idSistema);

        event EventHandler<CancelarSistemaEventArgs> IniciandoActualizacion;
    }
}
