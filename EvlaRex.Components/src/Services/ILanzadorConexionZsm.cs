using System;

namespace EvlaRex.Components.Services
{
    using MireTro;

    /// <summary>
    /// Servicio que se encarga de asegurar la conexión con un Wzsm40
    /// preguntando si es necesario por la contraseña.
    /// </summary>
    public interface ILanzadorConexionZsm
    {
        /// <summary>
        /// Conectar con las credenciales guardadas.
        /// </summary>
        /// <param name="sistema"></param>
        void Conectar(Wzsm1040 sistema);

        /// <summary>
        /// Receives the system id on failure.
        /// </summary>
        Action<int> AccionError { get; set; }

        /// <summary>
        /// Receives the system id on success.
        /// </summary>
        Action<int> AccionOk { get; set; }
    }
}
