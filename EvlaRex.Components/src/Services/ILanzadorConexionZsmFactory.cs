namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Factory de la interfaz de lanzador de conexiones
    /// </summary>
    public interface ILanzadorConexionZsmFactory
    {
        /// <summary>
        /// Returns a launcher bound to one system id.
        /// </summary>
        ILanzadorConexionZsm LanzadorParaSistema(int idSistema);
    }
}
