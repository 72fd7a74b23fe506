using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MireTro
{
    /// <summary>
    /// Registro de los Wzsm1040 por id de acceso: los crea, borra y desconecta, y avisa cuando se
    /// añade o quita uno (SistemaEnganchado/SistemaDesenganchado) y cuando uno pierde la conexion
    /// (SistemaDesconectado).
    /// </summary>
    public class ZsmComunicaciones : ISistemasZsmRepository, IDesconexionEventSource, IEnumerable<Wzsm1040>
    {
        readonly List<Wzsm1040> _sistemas = new List<Wzsm1040>();
        readonly Dictionary<Wzsm1040, EstadoConexion> _ultimoEstado = new Dictionary<Wzsm1040, EstadoConexion>();
        ILoggerFactory _loggerFactory;

        public event ComunicacionesEventHandler SistemaEnganchado;
        public event ComunicacionesEventHandler SistemaDesenganchado;
        public event EventHandler<SistemaZsmEventArgs> SistemaDesconectado;

        /// <summary>
        /// Fabrica de los logs de cada sistema; null deja los sistemas sin log.
        /// </summary>
        public ILoggerFactory LoggerFactory
        {
            get { return _loggerFactory; }
            set
            {
                _loggerFactory = value;
                foreach (var sistema in this) sistema.Logger = LoggerPara(sistema.ID);
            }
        }

        public int Count
        {
            get { lock (_sistemas) return _sistemas.Count; }
        }

        public Wzsm1040 this[int indice]
        {
            get { lock (_sistemas) return _sistemas[indice]; }
        }

        /// <summary>
        /// Crea y registra el sistema del acceso; si ya existe devuelve el que hay.
        /// </summary>
        public Wzsm1040 CrearSistema(int id)
        {
            Wzsm1040 sistema;
            lock (_sistemas)
            {
                sistema = _sistemas.FirstOrDefault(s => s.ID == id);
                if (sistema != null) return sistema;
                sistema = new Wzsm1040(id) { Logger = LoggerPara(id) };
                _sistemas.Add(sistema);
                _ultimoEstado[sistema] = sistema.Estado;
            }
            sistema.CambioEstado += Sistema_CambioEstado;
            SistemaEnganchado?.Invoke(sistema, new ComunicacionesEventArgs(id));
            return sistema;
        }

        /// <summary>
        /// Desconecta el sistema y lo quita del registro.
        /// </summary>
        public void Borrar(int id)
        {
            Wzsm1040 sistema;
            lock (_sistemas)
            {
                sistema = _sistemas.FirstOrDefault(s => s.ID == id);
                if (sistema == null) return;
                _sistemas.Remove(sistema);
                _ultimoEstado.Remove(sistema);
            }
            sistema.CambioEstado -= Sistema_CambioEstado;
            sistema.DesconectaCliente();
            // Detras de los cambios de estado que la desconexion deja en la cola del sistema: quien
            // sigue al sistema sabe de la desconexion antes de darse de baja con este aviso.
            sistema.Lanzar(() => SistemaDesenganchado?.Invoke(sistema, new ComunicacionesEventArgs(id)));
        }

        public Wzsm1040 SistemaPorID(int id)
        {
            lock (_sistemas) return _sistemas.FirstOrDefault(s => s.ID == id);
        }

        public RestaurableReference GetReferenciaRestaurable(int id)
        {
            return new RestaurableReference(id, this);
        }

        /// <summary>
        /// Desconecta el sistema (avisando de la desconexion) y lo quita del registro, como lo
        /// esperan la lista de accesos, que vuelve a ofrecer conectarlo, y la ventana del sistema.
        /// </summary>
        public void DesconectarSistema(int id)
        {
            var sistema = SistemaPorID(id);
            if (sistema != null) sistema.DesconectaCliente();
            Borrar(id);
        }

        /// <summary>
        /// Un sistema que estaba conectado y pasa a desconectado o error se ha desconectado.
        /// </summary>
        void Sistema_CambioEstado(object sender, EventArgs e)
        {
            var sistema = (Wzsm1040)sender;
            EstadoConexion anterior;
            lock (_sistemas)
            {
                if (!_ultimoEstado.TryGetValue(sistema, out anterior)) return;
                _ultimoEstado[sistema] = sistema.Estado;
            }
            bool desconectado = sistema.Estado == EstadoConexion.Desconectado || sistema.Estado == EstadoConexion.Error;
            if (desconectado && (anterior == EstadoConexion.Conectado || anterior == EstadoConexion.Desconectando))
                SistemaDesconectado?.Invoke(this, new SistemaZsmEventArgs(sistema));
        }

        ILogger LoggerPara(int id)
        {
            return _loggerFactory == null ? (ILogger)new NullLogger() : _loggerFactory.ParaZsm(id);
        }

        public IEnumerator<Wzsm1040> GetEnumerator()
        {
            lock (_sistemas) return _sistemas.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
