using System;
using System.IO;

namespace MireTro
{
    /// <summary>
    /// Descarga cancelable de un archivo, destinado a las descargas de archivos sueltos
    /// </summary>
    class DescargaArchivo : TransferenciaBase, IDescargaArchivo
    {
        RestaurableReference _sistemaReference;
        EstadoTransferencia _estado;
        int _progreso;
        bool _descargando;

        #region IDescargaArchivo Members

        public string PathRemoto { get; set; }
        public string DirectorioDestino { get; set; }
        public string PathDestino
        {
            // The local file keeps the remote file name inside DirectorioDestino.
            get { return Path.Combine(DirectorioDestino, this.NombreArchivo); }
        }
        public string NombreArchivo
        {
            get { return Path.GetFileName(this.PathRemoto);}
        }
        public string DirectorioRemoto
        {
            // The first character, the leading slash, is dropped before taking the folder. For
            // example "/msg/a.wav" gives "msg". An empty PathRemoto throws here.
            get { return Path.GetDirectoryName(PathRemoto.Substring(1)); }
        }

        #endregion

        public DescargaArchivo(int idTransferencia, RestaurableReference sistemaWeakReference)
        {
            this.Id = idTransferencia;
            _sistemaReference = sistemaWeakReference;
            this.IdSistema = sistemaWeakReference.Id;
            _progreso = 0;
        }

        #region IDescargaArchivo Members

        /// <summary>
        /// Estado de la transferencia de archivo
        /// </summary>
        public EstadoTransferencia Estado
        {
            get { return _estado; }
            private set 
            {
                if (value == _estado) return;
                _estado = value;
                OnEstadoChanged();
            }
        }

        /// <summary>
        /// Identificador unico dentro del sistema de actualziaciones
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Identificador del sistema al que se refiere la descarga
        /// </summary>
        public int IdSistema { get; private set; }

        /// <summary>
        /// Porcentaje de progreso de transferencia
        /// </summary>
        public int Progreso
        {
            get { return _progreso; }
            private set 
            {
                if (_progreso == value) return;
                _progreso = value;
                OnProgresoChanged();
            }
        }

        public TipoArchivo TipoArchivo { get; set; }

		/// <summary>
		/// Inicia la tarea de descarga del archivo
		/// </summary>
        public void Iniciar()
        {
            // Only a running download is ignored. A call from Completado or Fallado starts the
            // download again.
            if (this.Estado == EstadoTransferencia.Iniciada) return;

            if (!_sistemaReference.IsAlive)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }

            _descargando = false;
            // Iniciado is set before the delay, so a second Iniciar during the wait does nothing.
            this.Estado = EstadoTransferencia.Iniciada;

            //Retardamos el tema de comprobar acceso al sistema remoto
            //de forma que si estamos creando ahora mismo la instancia del WeakReference deberia estar recreado
            EsperarYEjecutar(500, () =>
                {
                    // Cancelled during the wait: the download is not started.
                    if (this.Estado != EstadoTransferencia.Iniciada) return;
                    var sistemaAux = _sistemaReference.Sistema;

                    // If the system is not connected and synchronized after the delay, the
                    // download fails instead of waiting.
                    if (sistemaAux.Estado == EstadoConexion.Conectado && sistemaAux.Sincronizado)
                    {
                        EngancharEventosSistema(sistemaAux);
                        _descargando = true;
                        if (!sistemaAux.DescargarArchivoAudio(PathDestino, this.NombreArchivo, DirectorioRemoto, this.TipoArchivo))
                        {
                            DesengancharEventosSistema(sistemaAux);
                            this.Estado = EstadoTransferencia.Error;
                            return;
                        }
                    }
                    else
                        this.Estado = EstadoTransferencia.Error;
                });
        }

        /// <summary>
        /// Cancela la descarga. Si la descarga no esta en curso la cancela directamente,
        /// si esta transfiriendo manda el mensaje el sistema y espera a la finalizacion.
        /// </summary>
        public void Cancelar()
        {
            // A download already sent to the system is only asked to stop. Its final state comes
            // from the system's failure or completion event.
            if (this.Estado == EstadoTransferencia.Iniciada && _descargando && _sistemaReference.IsAlive)
            {
                _sistemaReference.Sistema.CancelarTransferenciaActual();
                return;
            }

            this.Estado = EstadoTransferencia.Cancelada;
        }

        /// <summary>
        /// Realiza la pausa de la descarga. Solo tiene efecto si la descarga no esta comenzada.
        /// </summary>
        public void Pausar()
        {
            if (this.Estado == EstadoTransferencia.Pendiente)
                this.Estado = EstadoTransferencia.Pausada;
        }

        /// <summary>
        /// Reanuda la descarga pausada, cancelada, fallada o completada. No tiene efecto si la descarga esta iniciada o sin iniciar
        /// </summary>
        public void Reanudar()
        {
            if (this.Estado == EstadoTransferencia.Cancelada || this.Estado == EstadoTransferencia.Error || this.Estado == EstadoTransferencia.Terminada || this.Estado == EstadoTransferencia.Pausada)
            {
                // Progress is reset before the state, so listeners already see 0 when NoIniciado
                // is raised.
                this.Progreso = 0;
                this.Estado = EstadoTransferencia.Pendiente;
            }
        }


        #endregion

        #region Manejo de eventos
        void EngancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.TransferenciaFallada += Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia += Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada += Sistema_TransferenciaCompletada;
            sistema.CambioEstado += Sistema_CambioEstado;
        }

        void DesengancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.TransferenciaFallada -= Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia -= Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada -= Sistema_TransferenciaCompletada;
            sistema.CambioEstado -= Sistema_CambioEstado;
        }

        void Sistema_CambioEstado(object sender, EventArgs e)
        {
            var sistemaAux = sender as Wzsm1040;
            // Only disconnection or an error fails the download. Other state changes are ignored.
            if (sistemaAux.Estado == EstadoConexion.Desconectado || sistemaAux.Estado == EstadoConexion.Error)
            {
                this.Estado = EstadoTransferencia.Error;
                DesengancharEventosSistema(sistemaAux);
            }
        }

        void Sistema_TransferenciaFallada(object sender, EventArgs e)
        {
            Wzsm1040 sistemaAux = sender as Wzsm1040;
            DesengancharEventosSistema(sistemaAux);

            this.Estado = EstadoTransferencia.Error;
        }

        void Sistema_TransferenciaCompletada(object sender, EventArgs e)
        {
            Wzsm1040 sistemaAux = sender as Wzsm1040;
            DesengancharEventosSistema(sistemaAux);

            this.Estado = EstadoTransferencia.Terminada;
            // Progreso is set after Estado, so listeners of the state change still see the last
            // reported percentage.
            this.Progreso = 100;
        }

        void Sistema_PorcentajeTransferencia(object sender, ProgresoTransferenciaEventArgs e)
        {
            this.Progreso = Convert.ToInt32(e.Progreso);
        }
        #endregion

    }
}
