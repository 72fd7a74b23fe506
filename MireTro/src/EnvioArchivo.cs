/*
 * Tracks one audio file upload to a remote system as a state machine held in Estado. Iniciar moves
 * a Pendiente transfer to Iniciada, then, after a wait of 500 passed to EsperarYEjecutar, checks
 * that the system is connected and synchronized, subscribes to its transfer events and starts the
 * send. The event handlers turn system events into Estado and Progreso changes, and they
 * unsubscribe when the transfer completes, fails or the connection is lost. Cancelar, Pausar and
 * Reanudar adjust the state, and Reanudar returns the transfer to Pendiente so Iniciar can run
 * again.
 */
using System;
using System.IO;

namespace MireTro
{
    class EnvioArchivo : TransferenciaBase, IEnvioArchivo
    {
        public int Id
        {
            get;
            private set;
        }

        public int IdSistema
        {
            get;
            private set;
        }

        private int _progreso;
        public int Progreso
        {
            get
            {
                return _progreso;
            }
            private set
            {
                // Equal values return early, so a repeated percentage from the system raises no
                // OnProgresoChanged notification.
                if (_progreso == value)
                {
                    return;
                }
                _progreso = value;
                OnProgresoChanged();
            }
        }

        public TipoArchivo TipoArchivo
        {
            get;
            set;
        }

        private EstadoTransferencia _estado;
        public EstadoTransferencia Estado
        {
            get
            {
                return _estado;
            }
            private set
            {
                // As with Progreso, OnEstadoChanged fires only on a real change.
                if (_estado == value)
                {
                    return;
                }
                _estado = value;
                OnEstadoChanged();
            }
        }

        private RestaurableReference _sistemaReference;

        public string DirectorioDestino
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }

        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(Path);
            }
        }

        /// <summary>
        /// With DirectorioDestino "musica" and Path "datos/b.wav" this gives "/musica/b.wav"; with
        /// a null or empty directory it gives "/b.wav".
        /// </summary>
        public string PathDestino
        {
            get
            {
                if (string.IsNullOrEmpty(DirectorioDestino))
                {
                    return "/" + FileName;
                }
                return string.Format(@"/{0}/{1}", DirectorioDestino, FileName);
            }
        }

        public EnvioArchivo(int idTransferencia, RestaurableReference sistemaWeakReference)
        {
            Id = idTransferencia;
            _sistemaReference = sistemaWeakReference;
            // IdSistema is copied once here and is not refreshed from the reference later.
            IdSistema = sistemaWeakReference.Id;
            _progreso = 0;
        }

        public void Iniciar()
        {
            // Iniciar only acts from Pendiente, so calling it again while Iniciada, Pausada or
            // finished does nothing.
            if (Estado != EstadoTransferencia.Pendiente)
            {
                return;
            }
            // A dead reference fails at once into Error, and no delayed work is scheduled.
            if (!_sistemaReference.IsAlive)
            {
                Estado = EstadoTransferencia.Error;
                return;
            }
            Estado = EstadoTransferencia.Iniciada;
            EsperarYEjecutar(500,
                delegate
                {
                    // The system is read and checked when the delegate runs, not when Iniciar was
                    // called, so a disconnection during the wait ends in Error.
                    var sistema = _sistemaReference.Sistema;
                    if (sistema.Estado == EstadoConexion.Conectado && sistema.Sincronizado)
                    {
                        // Handlers are attached before sending so no event raised during the send
                        // is missed, and they are detached again if the send reports failure.
                        EngancharEventosSistema(sistema);
                        if (!sistema.EnviarArchivoAudio(Path, DirectorioDestino, TipoArchivo))
                        {
                            DesengancharEventosSistema(sistema);
                            Estado = EstadoTransferencia.Error;
                            return;
                        }
                    }
                    else
                    {
                        Estado = EstadoTransferencia.Error;
                    }
                }
            );
        }

        private void EngancharEventosSistema(ISistema sistema)
        {
            sistema.TransferenciaFallada += Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia += Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada += Sistema_TransferenciaCompletada;
            sistema.CambioEstado += Sistema_CambioEstado;
        }

        private void DesengancharEventosSistema(ISistema sistema)
        {
            sistema.TransferenciaFallada -= Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia -= Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada -= Sistema_TransferenciaCompletada;
            sistema.CambioEstado -= Sistema_CambioEstado;
        }

        /// <summary>
        /// Only Desconectado or Error ends the transfer, and other connection changes are ignored.
        /// </summary>
        void Sistema_CambioEstado(object sender, EventArgs e)
        {
            var sistema = sender as ISistema;
            if (sistema.Estado == EstadoConexion.Desconectado || sistema.Estado == EstadoConexion.Error)
            {
                Estado = EstadoTransferencia.Error;
                DesengancharEventosSistema(sistema);
            }
        }

        void Sistema_TransferenciaFallada(object sender, EventArgs e)
        {
            var sistema = sender as ISistema;
            DesengancharEventosSistema(sistema);
            Estado = EstadoTransferencia.Error;
        }

        void Sistema_TransferenciaCompletada(object sender, EventArgs e)
        {
            // Estado becomes Terminada before Progreso is set to 100, so Estado listeners may
            // still read the previous percentage.
            var sistema = sender as ISistema;
            DesengancharEventosSistema(sistema);
            Estado = EstadoTransferencia.Terminada;
            Progreso = 100;
        }

        void Sistema_PorcentajeTransferencia(object sender, ProgresoTransferenciaEventArgs e)
        {
            // The setter drops unchanged values, so only changes in the converted percentage reach
            // listeners.
            Progreso = Convert.ToInt32(e.Progreso);
        }

        public void Cancelar()
        {
            // While Iniciada, the system is asked to cancel and Estado is left as is. It changes
            // only through the hooked events, for example TransferenciaFallada turns it into
            // Error.
            if (Estado == EstadoTransferencia.Iniciada)
            {
                _sistemaReference.Sistema.CancelarTransferenciaActual();
                return;
            }
            // Any other state, including Terminada, becomes Cancelada directly.
            Estado = EstadoTransferencia.Cancelada;
        }

        public void Pausar()
        {
            // Only a transfer that has not started can be paused.
            if (Estado == EstadoTransferencia.Pendiente)
            {
                Estado = EstadoTransferencia.Pausada;
            }
        }

        public void Reanudar()
        {
            // Only Cancelada, Error, Terminada and Pausada can be resumed. Pendiente and Iniciada
            // are left alone.
            if (!(Estado == EstadoTransferencia.Cancelada || Estado == EstadoTransferencia.Error || Estado == EstadoTransferencia.Terminada || Estado == EstadoTransferencia.Pausada))
            {
                return;
            }
            // Progreso is reset before Estado, so listeners see 0 when the state returns to
            // Pendiente.
            Progreso = 0;
            Estado = EstadoTransferencia.Pendiente;
        }
    }
}
