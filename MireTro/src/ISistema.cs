using System;

namespace MireTro
{
    /// <summary>
    /// Lo que una transferencia necesita de un sistema: su estado de conexion y los eventos de transferencia.
    /// </summary>
    public interface ISistema
    {
        EstadoConexion Estado { get; }

        event EventHandler CambioEstado;
        event EventHandler TransferenciaFallada;
        event EventHandler TransferenciaCompletada;
        event ProgresoTransferenciaEventHandler PorcentajeTransferencia;
    }
}
