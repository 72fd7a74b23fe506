using System;
using System.Collections.Generic;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Repositorio de mensajes directos
    /// </summary>
    public interface IMensajesDirectosRepository
    {
        /// <summary>
        /// Obtiene todos los mensajes directos de la BD
        /// </summary>
        IEnumerable<MensajeDirectoInfo> Mensajes { get;  }

        /// <summary>
        /// Messages are keyed by system id and name.
        /// </summary>
        IEnumerable<MensajeDirectoInfo> MensajesPorSistema(ushort idSistema);

        MensajeDirectoInfo GetMensaje(ushort idSistema, string nombre);

        void Nuevo(ushort idSistema, MensajeDirectoInfo data);

        void Borrar(ushort idSistema, string nombre);

        void Actualizar(ushort idSistema, string nombre, MensajeDirectoInfo dataActualizada);

        /// <summary>
        /// Raised when the stored set changes.
        /// </summary>
        event EventHandler MensajesChanged;
    }
}
