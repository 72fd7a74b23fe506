namespace MireTro
{
    /// <summary>
    /// Referencia a un sistema por su id que se vuelve a resolver en el repositorio cada vez,
    /// de forma que sigue valiendo tras una reconexion que recree el Wzsm1040.
    /// </summary>
    public class RestaurableReference
    {
        readonly ISistemasZsmRepository _repositorio;

        public RestaurableReference(int id, ISistemasZsmRepository repositorio)
        {
            Id = id;
            _repositorio = repositorio;
        }

        public int Id { get; private set; }

        /// <summary>
        /// Sistema actual con ese id, o null si ya no existe.
        /// </summary>
        public Wzsm1040 Sistema
        {
            get { return _repositorio.SistemaPorID(Id); }
        }

        public bool IsAlive
        {
            get { return Sistema != null; }
        }

        public bool IsAliveAndReady
        {
            get
            {
                var sistema = Sistema;
                return sistema != null && sistema.Estado == EstadoConexion.Conectado && sistema.Sincronizado;
            }
        }
    }
}
