using System;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Falta en el paquete la entrada indicada.
    /// </summary>
    public class InfoNotFoundException : Exception
    {
        public InfoNotFoundException(string entrada)
            : base("No se encuentra la entrada " + entrada)
        {
        }
    }
}
