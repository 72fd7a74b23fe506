using System;

namespace MireTro
{
    /// <summary>
    /// Peticion del cliente al sistema ZSM: una operacion con sus argumentos. El sistema contesta
    /// con una RespuestaZsm del mismo Id.
    /// </summary>
    [Serializable]
    public class PeticionZsm
    {
        public int Id { get; set; }
        public OperacionZsm Operacion { get; set; }
        public object[] Argumentos { get; set; }
    }
}
