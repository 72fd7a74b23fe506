using System;

namespace MireTro
{
    /// <summary>
    /// Respuesta del sistema ZSM a la PeticionZsm del mismo Id.
    /// </summary>
    [Serializable]
    public class RespuestaZsm
    {
        public int Id { get; set; }
        public bool Ok { get; set; }
        public object Resultado { get; set; }
        /// <summary>
        /// Motivo del rechazo de una conexion (login o sistema ocupado).
        /// </summary>
        public ErrorConexion Error { get; set; }
    }
}
