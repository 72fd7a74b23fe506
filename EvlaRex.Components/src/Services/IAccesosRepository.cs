using System.Collections.Generic;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Storage for access entries, found by MAC, id or name.
    /// </summary>
    public interface IAccesosRepository
    {
        /// <summary>
        /// Obtiene lista de accesos a los que tenemos
        /// accesibles
        /// </summary>
        IEnumerable<AccesoInfo> Accesos { get;  }

        /// <summary>
        /// Busca el acceso por mac
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        AccesoInfo AccesoPorMac(string mac);

        /// <summary>
        /// Busca un acceso por id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        AccesoInfo AccesoPorId(int id);

        /// <summary>
        /// Busca un acceso por nombre
        /// </summary>
        /// <param name="nombre"></param>
        /// <returns></returns>
        AccesoInfo AccesoPorNombre(string nombre);

        /// <summary>
        /// Crea un acceso
        /// </summary>
        /// <param name="acceso"></param>
        void Crear(AccesoInfo acceso);

        /// <summary>
        /// Elimina/desactiva un acceso de la BD (this is the killing fields)
        /// </summary>
        /// <param name="id"></param>
        void Borrar(int id);

        /// <summary>
        /// Actualiza un acceso en la BD
        /// </summary>
        /// <param name="acceso"></param>
        void Actualizar(AccesoInfo acceso);
    }
}
