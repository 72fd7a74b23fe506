using System;

namespace MireTro
{
    /// <summary>
    /// Aviso que el sistema ZSM envia por su cuenta: el nombre del evento del Wzsm1040 y su dato.
    /// </summary>
    [Serializable]
    public class EventoZsm
    {
        public TipoEventoZsm Tipo { get; set; }
        public object Dato { get; set; }
    }
}
