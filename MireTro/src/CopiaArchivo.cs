/*
 * Copies a file from one system to another in two transfers: first a download from the origin into
 * the local temp directory, then a send of that temp file to the destination. _pasoActual records
 * the phase; it decides what Iniciar does, which system Cancelar asks to stop, and how a
 * transfer's progress maps onto the copy's 0–100 scale. Iniciar has to be called twice: the first
 * call starts the download, and when it completes the copy goes back to Pendiente and waits for
 * the second call, which sends the file. Background music files first make sure the folder exists
 * on the destination.
 */
using System;
using System.IO;
using System.Linq;

namespace MireTro
{
    class CopiaArchivo : TransferenciaBase, ICopiaArchivo
    {
        /// <summary>
        /// Source of the download phase; its Id is the copy's IdSistemaOrigen.
        /// </summary>
        RestaurableReference _referenciaOrigen;
        /// <summary>
        /// Target of the send phase; its file writer is also used to find or create background
        /// music folders.
        /// </summary>
        RestaurableReference _referenciaDestino;
        /// <summary>
        /// Current phase. Besides tracking progress, it stays at CreandoDirectorio between the two
        /// Iniciar calls.
        /// </summary>
        PasoCopia _pasoActual;
        EstadoTransferencia _estado;
        int _progreso;
        /// <summary>
        /// Local copy of the file. It is set when the download starts and deleted once the copy has
        /// ended, either as Terminada or after a failure.
        /// </summary>
        string _pathTemporal;

        public CopiaArchivo(int idTransferencia, RestaurableReference referenciaOrigen, RestaurableReference refenciaDestino)
        {
            this.Id = idTransferencia;
            _referenciaOrigen = referenciaOrigen;
            _referenciaDestino = refenciaDestino;
            _pasoActual = PasoCopia.NoIniciado;
            _estado = EstadoTransferencia.Pendiente;

            // The copy first reports against the origin. IdSistema switches to the destination
            // once the download is done.
            this.IdSistema = this.IdSistemaOrigen;
        }

        enum PasoCopia
        {
            NoIniciado,
            Descargando,
            CreandoDirectorio,
            Enviando
        }

        #region ICopiaArchivo Members

        /// <summary>
        /// Identificador del sistema destino de la copia de archivo
        /// </summary>
        public int IdSistemaDestino
        {
            get { return _referenciaDestino.Id; }
        }

        /// <summary>
        /// Identificador del sistema origen de la copia de archivo
        /// </summary>
        public int IdSistemaOrigen
        {
            get { return _referenciaOrigen.Id; }
        }

        /// <summary>
        /// Path del archivo que se copia dentro del sistema origen
        /// </summary>
        public string PathRemoto { get; set; }

        #endregion

        #region IDescargaArchivo Members

        /// <summary>
        /// Estado de la transferencia de archivo
        /// </summary>
        public EstadoTransferencia Estado
        {
            get { return _estado; }
            private set
            {
                // EstadoChanged is raised only on a real change, so repeated assignments of the
                // same state raise nothing.
                if (_estado == value) return;
                _estado = value;
                this.OnEstadoChanged();
            }
        }

        public int Id { get; set; }
        public int IdSistema { get; private set; }

        /// <summary>
        /// Porcentaje de progreso de transferencia
        /// </summary>
        public int Progreso
        {
            get { return _progreso; }
            set
            {
                if (_progreso == value) return;
                _progreso = value;
                this.OnProgresoChanged();
            }
        }

        public TipoArchivo TipoArchivo { get; set; }

        public string NombreArchivo
        {
            // Comes from the remote path alone: "/rock/a.mp3" gives "a.mp3".
            get { return Path.GetFileName(this.PathRemoto); }
        }

        /// <summary>
        /// Cancela la transferencia de archivo. Si la transferencia esta pausada la cancela directamente,
        /// si esta transfiriendo manda el mensaje el sistema y espera a la finalizacion.
        /// </summary>
        public void Cancelar()
        {
            // During a transfer only the system of the active phase is asked to stop. The final
            // state arrives later through that system's failure event. If the phase is NoIniciado
            // or CreandoDirectorio, no call is made.
            if (this.Estado == EstadoTransferencia.Iniciada)
            {
                switch (_pasoActual)
                {
                    case PasoCopia.Descargando:
                        _referenciaOrigen.Sistema.CancelarTransferenciaActual();
                        break;
                    case PasoCopia.Enviando:
                        _referenciaDestino.Sistema.CancelarTransferenciaActual();
                        break;
                }

                return;
            }
            else if (this.Estado == EstadoTransferencia.Pausada || this.Estado == EstadoTransferencia.Pendiente)
            {
                // Pending or paused copies are cancelled at once. Terminada, Error and Cancelada
                // are left unchanged.
                this.Estado = EstadoTransferencia.Cancelada;
            }
        }

        /// <summary>
        /// Inicia la tarea de copia de archivo, primero empieza descargando el archivo al disco temporal del equipo
        /// </summary>
        public void Iniciar()
        {
            // Only a pending copy starts. The phase decides whether this call is the first one,
            // which downloads, or the second one, which sends.
            if (Estado != EstadoTransferencia.Pendiente) return;

            if (_pasoActual == PasoCopia.NoIniciado)
            {
                DescargarArchivoADirectorioTemporal();
            }
            else if (_pasoActual == PasoCopia.CreandoDirectorio)
            {
                // Background music goes through the check for the folder on the destination. Other
                // types are sent to the remote path's own directory.
                if(TipoArchivo == TipoArchivo.MusicaFondo)
                    AsegurarDirectorioRemotoYEnviar();
                else
                    EnviarArchivoTemporal();
            }
        }
        public void Pausar()
        {
            if (Estado == EstadoTransferencia.Pendiente)
                this.Estado = EstadoTransferencia.Pausada;
        }
        public void Reanudar()
        {
            if (Estado == EstadoTransferencia.Iniciada || Estado == EstadoTransferencia.Pendiente)
                return;

            // The field is written directly, so no EstadoChanged event is raised. The copy
            // restarts from the download against the origin.
            _estado = EstadoTransferencia.Pendiente;
            _pasoActual = PasoCopia.NoIniciado;
            this.IdSistema = this.IdSistemaOrigen;
        }

        #endregion

        #region Enganchar eventos
        void EngancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.CambioEstado += Sistema_EstadoCambio;
            sistema.TransferenciaCompletada += Sistema_TransferenciaCompletada;
            sistema.TransferenciaFallada += Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia += Sistema_PorcentajeTransferencia;
        }

        void DesengancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.CambioEstado -= Sistema_EstadoCambio;
            sistema.TransferenciaCompletada -= Sistema_TransferenciaCompletada;
            sistema.TransferenciaFallada -= Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia -= Sistema_PorcentajeTransferencia;
        }

        void Sistema_TransferenciaCompletada(object sender, EventArgs e)
        {
            var sistema = sender as Wzsm1040;

            // After the send the copy is finished. Handlers are unhooked before the state changes,
            // so that listeners see a copy that no longer follows the system.
            if (_pasoActual == PasoCopia.Enviando)
            {
                //Si habiamos acabado de mandar el archivo, acabar
                DesengancharEventosSistema(sistema);
                this.Estado = EstadoTransferencia.Terminada;
                BorrarArchivoTemporal();
            }

            if (_pasoActual == PasoCopia.Descargando)
            {
                //Si habiamos acabado de descargar, continua por mandar el archivo al segundo equipo
                DesengancharEventosSistema(sistema);
                _pasoActual = PasoCopia.CreandoDirectorio;
                // From here on the copy reports against the destination.
                this.IdSistema = IdSistemaDestino;
                // Going back to Pendiente is what allows the second Iniciar call to start the
                // send.
                Estado = EstadoTransferencia.Pendiente;
            }
        }

        void Sistema_TransferenciaFallada(object sender, EventArgs e)
        {
            DesengancharEventosSistema(sender as Wzsm1040);
            this.Estado = EstadoTransferencia.Error;
            BorrarArchivoTemporal();
        }

        /// <summary>
        /// Each phase covers half of the scale with integer division: a download at 75 gives 37, a
        /// send at 75 gives 50 + 37 = 87.
        /// </summary>
        void Sistema_PorcentajeTransferencia(object sender, ProgresoTransferenciaEventArgs e)
        {
            if (_pasoActual == PasoCopia.Descargando)
                this.Progreso = e.Progreso / 2;
            else   if (_pasoActual == PasoCopia.Enviando)
                this.Progreso = 50 + (e.Progreso / 2);
        }

        /// <summary>
        /// A disconnection or an error of the active system ends the copy as failed.
        /// </summary>
        void Sistema_EstadoCambio(object sender, EventArgs e)
        {
            var sistema = sender as Wzsm1040;
            // Other connection states are ignored. Only a disconnection or an error ends the copy.
            if (sistema.Estado != EstadoConexion.Desconectado && sistema.Estado != EstadoConexion.Error) return;
            DesengancharEventosSistema(sistema);
            this.Estado = EstadoTransferencia.Error;
            BorrarArchivoTemporal();
        }
        #endregion

        #region Proceso de copia
        void DescargarArchivoADirectorioTemporal()
        {
            // The path depends only on the file name: "/rock/a.mp3" becomes a.mp3 inside
            // Path.GetTempPath().
            _pathTemporal = Path.Combine(Path.GetTempPath(), this.NombreArchivo);

            // The reference is checked at once. The connection and synchronization are checked
            // again after the 500 ms delay.
            if (!_referenciaOrigen.IsAliveAndReady)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }
            else
            {
                // The check is delayed by 500 ms. If the system is then not connected and
                // synchronized, the copy fails.
                EsperarYEjecutar(500, () =>
                {
                    var sistema = _referenciaOrigen.Sistema;

                    if (sistema.Estado == EstadoConexion.Conectado && sistema.Sincronizado)
                    {
                        var directorioOrigen = Path.GetDirectoryName(this.PathRemoto);

                        // Iniciada is set before the request so that Cancelar can route to the
                        // origin during it.
                        Estado = EstadoTransferencia.Iniciada;
                        EngancharEventosSistema(sistema);
                        // A false return means the system did not accept the request. The handlers
                        // are removed so that the copy does not react to transfers it does not
                        // own.
                        if (!sistema.DescargarArchivoAudio(_pathTemporal, this.NombreArchivo, directorioOrigen, TipoArchivo))
                        {
                            DesengancharEventosSistema(sistema);
                            this.Estado = EstadoTransferencia.Error;
                        }
                        else
                        {
                            _pasoActual = PasoCopia.Descargando;
                        }
                    }
                    else
                        this.Estado = EstadoTransferencia.Error;
                });
            }
        }

        void EnviarArchivoTemporal(string directorioRemoto)
        {
            // The phase is set before any check, so progress events map onto the 50–100 half from
            // the start of the send.
            _pasoActual = PasoCopia.Enviando;

            if (!_referenciaDestino.IsAliveAndReady)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }
            else
            {
                EsperarYEjecutar(500, () =>
                {
                    var sistema = _referenciaDestino.Sistema;

                    if (sistema.Estado == EstadoConexion.Conectado && sistema.Sincronizado)
                    {
                        // Iniciada is set before the request so that Cancelar can route to the
                        // destination during it.
                        Estado = EstadoTransferencia.Iniciada;
                        EngancharEventosSistema(sistema);
                        if (!sistema.EnviarArchivoAudio(_pathTemporal, directorioRemoto, TipoArchivo))
                        {
                            DesengancharEventosSistema(sistema);
                            this.Estado = EstadoTransferencia.Error;
                        }
                        else
                        {
                            _pasoActual = PasoCopia.Enviando;
                        }
                    }
                    else
                        this.Estado = EstadoTransferencia.Error;
                });
            }
        }

        void EnviarArchivoTemporal()
        {
            var directorioRemoto = Path.GetDirectoryName(this.PathRemoto);
            // Leading separators are trimmed: "/rock/a.mp3" gives a directory of "/rock" or
            // "\rock", which is sent as "rock".
            EnviarArchivoTemporal(directorioRemoto.TrimStart('/', '\\'));
        }

        void BorrarArchivoTemporal()
        {
            // A missing temp file, for example when the download failed early, is not an error.
            if(File.Exists(_pathTemporal))
               File.Delete(_pathTemporal);
        }

        /// <summary>
        /// Looks up the origin folder among the destination's background music folders, ignoring
        /// case. If it exists, the file is sent to it as the destination spells it ("Rock" for
        /// "rock"). If not, the folder is requested and the send waits for DirectorioCreado. Two
        /// folders that differ only in case make SingleOrDefault throw.
        /// </summary>
        void AsegurarDirectorioRemotoYEnviar()
        {
            if (!_referenciaDestino.IsAliveAndReady)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }

            var sistemaDestino = _referenciaDestino.Sistema;

            if (sistemaDestino.Estado == EstadoConexion.Desconectado || sistemaDestino.Estado == EstadoConexion.Error)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }

            var lectorEscritor = sistemaDestino.EscritorArchivos;
            var directorioRemotoOrigen = Path.GetDirectoryName(this.PathRemoto).TrimStart('/', '\\');

            var directorioRemotoDestino = lectorEscritor.DirectoriosMusicaFondo.SingleOrDefault(d =>
                d.ToLower() == directorioRemotoOrigen.ToLower());

            if (string.IsNullOrEmpty(directorioRemotoDestino))
            {
                // The handler is hooked before the request, so a DirectorioCreado raised during
                // the call is not missed.
                this._pasoActual = PasoCopia.CreandoDirectorio;
                EngancharEventosLectorArchivos(lectorEscritor);
                if (!lectorEscritor.CrearDirectorioMusicaFondo(directorioRemotoOrigen))
                {
                    DesengancharEventosLectorArchivos(lectorEscritor);
                    this.Estado = EstadoTransferencia.Error;
                }
            }
            else
            {
                EnviarArchivoTemporal(directorioRemotoDestino);
            }
        }

        void EngancharEventosLectorArchivos(ILectorEscritorArchivos lectorEscritor)
        {
            lectorEscritor.DirectorioCreado += LectorEscritor_DirectorioCreado;
        }

        void DesengancharEventosLectorArchivos(ILectorEscritorArchivos lectorEscritor)
        {
            lectorEscritor.DirectorioCreado -= LectorEscritor_DirectorioCreado;
        }

        void LectorEscritor_DirectorioCreado(object sender, DirectorioRemotoEventArgs e)
        {
            var lectorEscritor = sender as ILectorEscritorArchivos;
            // The created folder counts as ours if its name appears anywhere in PathRemoto. The
            // send then uses the directory taken from PathRemoto, not the spelling on the
            // destination. The handler is removed after the first notice, whatever folder it
            // reports.
            if (this.PathRemoto.Contains(e.Directorio))
            {
                EnviarArchivoTemporal();
            }
            DesengancharEventosLectorArchivos(lectorEscritor);
        }
        #endregion
    }
}
