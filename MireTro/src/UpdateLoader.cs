/*
 * Sends updates to systems taken from a repository, allowing one update in flight per system.
 * ActualizarSistema raises IniciandoActualizacion first; if a handler sets Cancel, the path is
 * parked by system id, and Reanudar later sends it without raising the event again. A send marks
 * the system as in progress and listens for its sent, failed and CRC-failed events; any of these,
 * or a false send result, releases it. VersionArchivo only validates files and shares none of this
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace MireTro
{
    public class UpdateLoader : IUpdateLoader,IUpdateScheduler
    {
        ISistemasZsmRepository _repositorioSistemas;
        /// <summary>
        /// Paths held back after a handler cancelled; there is one per system id, so a later cancel
        /// for the same id overwrites the earlier path.
        /// </summary>
        Dictionary<int, string> _actualizacionesPendientes;
        List<Wzsm1040> _sistemasActualizandose;
        IActualizacionCheckerFactory _checkerFactory;

        public UpdateLoader(ISistemasZsmRepository repositorio, IActualizacionCheckerFactory checkerFactory)
        {
            this._repositorioSistemas = repositorio;
            this._actualizacionesPendientes = new Dictionary<int, string>();
            this._sistemasActualizandose = new List<Wzsm1040>();
            this._checkerFactory = checkerFactory;
        }

        public void ActualizarSistema(int idSistema, string path)
        {
            // A call made while an update is in flight returns without storing path, so that path
            // is dropped rather than queued.
            if (EstaActualizando(idSistema))
            {
                // Ya se esta actualizando, asi que no hacemos nada
                return;
            }
            Wzsm1040 sistema = _repositorioSistemas.SistemaPorID(idSistema);
            if (sistema == null)
            {
                throw new ZsmNotFoundException(idSistema);
            }

            // Cancel starts false; any handler may set it to true to defer the send until Reanudar
            // is called for this id.
            var args = new CancelarSistemaEventArgs(sistema, false);
            OnIniciandoActualizacion(args);
            if (args.Cancel)
            {
                _actualizacionesPendientes[idSistema] = path;
                return;
            }
            EnviarActualizacion(sistema, path);
        }

        public void Reanudar(int idSistema)
        {
            if (EstaActualizando(idSistema))
            {
                // Ya se esta actualizando, asi que no hacemos nada
                return;
            }
            Wzsm1040 sistema = _repositorioSistemas.SistemaPorID(idSistema);
            if (sistema == null)
            {
                throw new ZsmNotFoundException(idSistema);
            }

            // With no parked path this call does nothing beyond the lookup, which still throws for
            // an unknown id.
            if (_actualizacionesPendientes.ContainsKey(idSistema))
            {
                // Se resume la actualización pendiente.
                EnviarActualizacion(sistema, this._actualizacionesPendientes[idSistema]);
                _actualizacionesPendientes.Remove(idSistema);
            }
        }


        public event EventHandler<CancelarSistemaEventArgs> IniciandoActualizacion;

        void OnIniciandoActualizacion(CancelarSistemaEventArgs e)
        {
            if (IniciandoActualizacion != null)
            {
                IniciandoActualizacion(this, e);
            }
        }
        public bool EstaActualizando(int idSistema)
        {
            return _sistemasActualizandose.Any(sistema => sistema.ID == idSistema);
        }

        #region ZsmActualizado
        void EnviarActualizacion(Wzsm1040 sistema, string path)
        {
            this._sistemasActualizandose.Add(sistema);
            // Handlers are attached on every send and detached in LimpiarSistema, so a second
            // update never attaches them twice; a CRC failure is handled exactly like any other
            // failure.
            sistema.ActualizacionEnviada += Sistema_ActualizacionEnviada;
            sistema.ActualizacionFallada += Sistema_ActualizacionFallada;
            sistema.ActualizacionFalloCrc += Sistema_ActualizacionFallada;

            // Waits one second on a pool task, then sends on the caller's synchronization context
            // when one exists, otherwise on the default scheduler; ActualizarSistema returns
            // before the send happens.
            Task.Factory.StartNew(() => Thread.Sleep(1000))
                .ContinueWith(
                    (t) =>
                    {
                        // A false return releases the system at once; otherwise release waits for
                        // one of the three subscribed events.
                        if (!sistema.EnviarActualizacion(path)) LimpiarSistema(sistema);
                    },
                    SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default
                    );

        }
        void LimpiarSistema(Wzsm1040 sistema)
        {
            sistema.ActualizacionEnviada -= Sistema_ActualizacionEnviada;
            sistema.ActualizacionFallada -= Sistema_ActualizacionFallada;
            sistema.ActualizacionFalloCrc -= Sistema_ActualizacionFallada;
            this._sistemasActualizandose.Remove(sistema);
        }

        void Sistema_ActualizacionEnviada(object sender, EventArgs e)
        {
            LimpiarSistema((sender as Wzsm1040));
        }

        void Sistema_ActualizacionFallada(object sender, EventArgs e)
        {
            LimpiarSistema((sender as Wzsm1040));
        }
        #endregion

        /// <summary>
        /// Checks the file through the checker for the system's Tipo in order: name, then version,
        /// then CRC. The version is returned only if the CRC also passes, and each failed check
        /// throws FileFormatException.
        /// </summary>
        public Version VersionArchivo(int idSistema, string path)
        {
            Wzsm1040 sistema =  _repositorioSistemas.SistemaPorID(idSistema);
            if(sistema == null){
                throw new ZsmNotFoundException(idSistema);
            }

            var checker = _checkerFactory.GetChecker(sistema.Tipo);
            if (!checker.ComprobarNombre(path))
                throw new System.IO.FileFormatException("Nombre de archivo no valido");

            var version = checker.ComprobarVersion(path);
            if (!checker.ComprobarCrc(path))
                throw new System.IO.FileFormatException("Error CRC. Archivo no valido");

            return version;

        }
    }

}
